/*
 * Kinds of reply on the serial link; None is 0 and therefore the default value.
 */
namespace Hyperion.IO.Serial.RDU
{
    public enum ReplyTypes
    {
        None,
        Hello,
        Version,
        LiveSample,
        LoggedSample,
        Configuration,
        LCD,
        Ready,
        FirmwareUpgradeReady,
        FirmwareUpgradeNextReady
    }
}
