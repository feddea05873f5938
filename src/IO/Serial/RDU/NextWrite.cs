/*
 * Names which of two writes comes next: the configuration or the LCD layout.
 */
namespace Hyperion.IO.Serial.RDU
{
    public enum NextWrite
    {
        Configuration,
        LCD
    }
}
