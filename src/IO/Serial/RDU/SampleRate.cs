namespace Hyperion.IO.Serial.RDU
{
    /// <summary>
    /// The sample period in sixteenths of a second, as the device takes it in one byte.
    /// </summary>
    public enum SampleRate : byte
    {
        FiveHz = 3,
        FourHz = 4,
        TwoHz = 8,
        OneHz = 16,
        HalfHz = 32,
        QuarterHz = 64,
        EighthHz = 128
    }
}
