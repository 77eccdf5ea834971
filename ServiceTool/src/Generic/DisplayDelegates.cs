/*
 * Declares one handler type for each kind of display change. They all share the sender plus
 * DisplayEventArgs signature and differ only in name, which keeps the subscribers of each event
 * typed apart.
 */
namespace ServiceTool.Generic
{
    public delegate void DisplayChangeValue(object sender, DisplayEventArgs e);
    public delegate void DisplayChangeControlMode(object sender, DisplayEventArgs e);
    public delegate void DisplayChangePumpState(object sender, DisplayEventArgs e);
    public delegate void DisplayChangeKey(object sender, DisplayEventArgs e);
    public delegate void DisplayChangeAutoNight(object sender, DisplayEventArgs e);
    public delegate void DisplayChangeAnalog(object sender, DisplayEventArgs e);
    public delegate void DisplayChangeOperationalMode(object sender, DisplayEventArgs e);
    public delegate void DisplayChangeErrorDetectionMode(object sender, DisplayEventArgs e);
    public delegate void DisplayChangeCANAddress(object sender, DisplayEventArgs e);
}
