namespace Brivitro.Model.Data.Notifications
{
    public class NotificationObjectDataObject
    {
    }
}
