/*
 * Plain IObjectIdAndType holder of an object id and a type code, with no database reading. The
 * parameterless constructor leaves ObjectId at 0 and ObjectType null.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.Common.Objects
{
    public class ObjectWithIdAndType : IObjectIdAndType
    {
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }

        public ObjectWithIdAndType()
        {
        }

        public ObjectWithIdAndType(int objectId, string objectType)
        {
            ObjectId = objectId;
            ObjectType = objectType;
        }
    }
}
