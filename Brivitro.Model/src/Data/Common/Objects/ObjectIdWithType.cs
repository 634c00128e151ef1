/*
 * An object id and type code pair implementing IObjectIdAndType. It is built either directly
 * through the two-argument constructor, or empty and then filled from a DbDataReader via
 * DbDataReaderInitializer.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ObjectIdWithType : IInitializable, Brivitro.Model.Data.Interfaces.IObjectIdAndType
    {
        /// <summary>
        /// Lets the object be created empty and then filled through Initialize.
        /// </summary>
        public ObjectIdWithType()
        {
        }

        public ObjectIdWithType(int objectId, string objectType)
        {
            ObjectId = objectId;
            ObjectType = objectType;
        }

        public int ObjectId { get; set; }
        /// <summary>The object's type code, as stored.</summary>
        public string ObjectType { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
