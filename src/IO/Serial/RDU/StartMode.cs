/*
 * Start modes stored as a byte: Manual 0, Amperage 1, Time 2.
 */
namespace Hyperion.IO.Serial.RDU
{
    public enum StartMode : byte
    {
        Manual,
        Amperage,
        Time
    }
}
