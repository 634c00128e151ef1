using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Notifications
{
    public class NotificationObjectDataObject
    {
        public int? ObjectId { get; set; }
        public string ObjectType { get; set; }

        /// <summary>
        /// The object as followings store it: a container by its database class text, every other
        /// type by its following name.
        /// </summary>
        public static NotificationObjectDataObject Create(SharedObjectTypeEnum.ObjectType? objectType, int? objectId,
            SharedDatabaseClassEnum.DatabaseClass? databaseClass)
        {
            return new NotificationObjectDataObject
            {
                ObjectId = objectId,
                ObjectType = objectType == SharedObjectTypeEnum.ObjectType.Container
                    ? SharedDatabaseClassEnum.TypeToString(databaseClass)
                    : SharedObjectTypeEnum.TypeToStringForFollowing(objectType)
            };
        }
    }
}
