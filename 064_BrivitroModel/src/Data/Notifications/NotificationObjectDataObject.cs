namespace Brivitro.Model.Data.Notifications
{
    public class NotificationObjectDataObject
    {
        public int? ObjectId { get; set; }
        public string ObjectType { get; set; }
    }
}
