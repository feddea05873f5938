/*
 * Signature for handlers that receive an UpdateCheckCompletedEventArgs when an update check
 * completes.
 */
namespace Hyperion.Updates
{
    public delegate void UpdateCheckCompleteEventHandler(object sender, UpdateCheckCompletedEventArgs e);
}
