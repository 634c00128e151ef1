/*
 * Lists synchronisation and connection states; the members count up from Connecting = 1.
 */
namespace Brivitro.App.Enums
{
    public class SynchConnectStateEnum
    {
        public enum SynchConnectStateType
        {
            Connecting = 1, Connected, Error, Updating, Sync, New, Unsync, Deleted, Unknown, Synchronize, Canceled
        }
    }
}
