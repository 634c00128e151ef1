/*
 * Builds a lineage flow record from an imported object row. It copies the row's id, name, schema,
 * type and subtype strings, external id and database id, and sets the given direction; other
 * BaseDataFlowObject fields keep their defaults.
 */
namespace Brivitro.Model.Data.DataLineage
{
    public class SynchronizationDataFlowObject : BaseDataFlowObject
    {
        public SynchronizationDataFlowObject()
        {
        }

        /// <summary>
        /// A flow of the given direction to or from an imported object.
        /// </summary>
        public SynchronizationDataFlowObject(Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow dataObjectRow, string direction)
        {
            // dataObjectRow is read without a null check, so a null row throws
            // NullReferenceException here.
            ObjectId = dataObjectRow.ObjectId;
            ObjectName = dataObjectRow.Name;
            ObjectSchema = dataObjectRow.Schema;
            ObjectType = dataObjectRow.TypeAsString;
            ObjectSubtype = dataObjectRow.SubtypeAsString;
            ObjectExternalId = dataObjectRow.ExternalId;
            DatabaseId = dataObjectRow.DatabaseId;
            Direction = direction;
        }

    }
}
