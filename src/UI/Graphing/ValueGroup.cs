/*
 * Kinds of values a graph series can show; NotUsed is 0, and the rest count up from 1 in the order
 * listed.
 */
namespace Hyperion.UI.Graphing
{
    public enum ValueGroup
    {
        NotUsed = 0,
        SampleNumber,
        Timer,
        Voltage,
        Current,
        Effect,
        ChargeIn,
        ChargeOut,
        Altitude,
        RPM,
        Throttle,
        TempAmbient,
        Temp1,
        Temp2,
        Temp3,
        Efficiency,
        Thrust
    }
}
