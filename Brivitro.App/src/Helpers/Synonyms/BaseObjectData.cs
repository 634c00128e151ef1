/*
 * Carries the id, name, schema and type of a database object, so objects read from the repository
 * and objects from an import can be keyed and compared the same way.
 */
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Object;

namespace Brivitro.App.Helpers.Synonyms
{
    public class BaseObjectData
    {
        public int? Id { get; set; }

        public string Name { get; set; }

        public string Schema { get; set; }

        public string Type { get; set; }

        public BaseObjectData(BaseDataObject baseDataObject)
        {
            Id = baseDataObject.Id;
            Name = baseDataObject.Name;
            Schema = baseDataObject.Schema;
            Type = baseDataObject.ObjectType;
        }

        /// <summary>
        /// Id stays null here. Synonyms resolved through these objects get no columns or parameters
        /// and a null BaseObjectId.
        /// </summary>
        public BaseObjectData(ObjectSynchronizationObject objectSynchronizationObject)
        {
            Name = objectSynchronizationObject.Name;
            Schema = objectSynchronizationObject.Schema;
            Type = objectSynchronizationObject.Type;
        }
    }
}
