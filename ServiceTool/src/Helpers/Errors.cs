namespace ServiceTool.Helpers
{
    /// <summary>
    /// Results of pump reads, writes and tests: ERR_IO is GetPumpValue's and SetPumpValue's
    /// failure, ERR_DATA_NOT_SETTABLE the refused error acknowledge, DATA_NOT_AVAILABLE a failed
    /// test, RESET a test value not read.
    /// </summary>
    public enum Errors
    {
        RESET = -1,
        DATA_NOT_AVAILABLE = -1,
        ERR_DATA_NOT_SETTABLE = -11,
        ERR_IO = -255
    }
}
