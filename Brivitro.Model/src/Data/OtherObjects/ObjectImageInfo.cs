namespace Brivitro.Model.Data.OtherObjects
{
    /// <summary>
    /// What an object's icon is chosen by: its type, subtype, source and status, as stored.
    /// </summary>
    public class ObjectImageInfo
    {
        public ObjectImageInfo(string objectType, string objectSubtype, string objectSource, string objectStatus)
        {
            ObjectType = objectType;
            ObjectSubtype = objectSubtype;
            ObjectSource = objectSource;
            ObjectStatus = objectStatus;
        }

        public string ObjectType { get; }
        public string ObjectSubtype { get; }
        public string ObjectSource { get; }
        public string ObjectStatus { get; }
    }
}
