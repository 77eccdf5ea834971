namespace ServiceTool.Core
{
    /// <summary>
    /// CAN parameter numbers of the operation table (DataSets.15), the same numbers the other
    /// tables write as literals.
    /// </summary>
    public enum METERCODE
    {
        PumpControlMode = 0x2041,
        PumpSetPointTargetValue = 0x2048,
        PumpOperationMode = 0x2052,
        PumpSeledted = 0x2056,
        FaultResetEnable = 0x2207,
        FaultResetDelay = 0x2208,
        OperationAutoModeNight = 0x2229,
        AIMode = 0x2332,
        DPModeDI = 0x2232,
        DPModeSSM = 0x2233,
        SeasonShutDown = 0x2333,
        PumpKick = 0x2250,
        OperationControlLock = 0x225B,
        DisplayOrientation = 0x225D,
        DisplayEinheit = 0x225E,
        DpMode = 0x2315,
        PumpChangeover = 0x2320,
        PumpChangeoverTimer = 0x2322,
        PumpMaster = 0x2323,
        IF_ModuleAddress = 0x2418,
        ResetFactoryDefaults = 0x2606
    }
}
