namespace ServiceTool.SerialInterface
{
    /// <summary>
    /// The CAN link. The program creates it and hands it to GetData and the connect view, but no
    /// CAN frame is sent through it: CAN reads build their frame and stop there.
    /// </summary>
    public class SerialCAN
    {
    }
}
