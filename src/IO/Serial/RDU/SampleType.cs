/*
 * Tells a regular sample from a live one; RegularSample is 0.
 */
namespace Hyperion.IO.Serial.RDU
{
    public enum SampleType
    {
        RegularSample,
        LiveSample
    }
}
