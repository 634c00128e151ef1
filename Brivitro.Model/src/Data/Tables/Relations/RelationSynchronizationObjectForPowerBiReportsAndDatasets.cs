using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.PowerBiReportsAndDatasets;

namespace Brivitro.Model.Data.Tables.Relations
{
    /// <summary>
    /// A relationship of a Power BI semantic model as a relation to import. Unlike database foreign
    /// keys (ONE to MANY) it carries the cardinality of both ends.
    /// </summary>
    public class RelationSynchronizationObjectForPowerBiReportsAndDatasets : RelationSynchronizationObject
    {
        private const string ONE = "ONE";
        private const string MANY = "MANY";

        public RelationSynchronizationObjectForPowerBiReportsAndDatasets(PowerBiRelation relation, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Name = $"{relation.FromTableName}_{relation.ToTableName}";
            FkTableDatabaseName = relation.FromDatabaseName;
            FkTableName = relation.FromTableName;
            FkColumn = relation.FromColumnName;
            RefTableDatabaseName = relation.ToDatabaseName;
            RefTableName = relation.ToTableName;
            RefColumn = relation.ToColumnName;
            OrdinalPosition = 1;
            FkTypeForSynchronization = ToType(relation.FromCardinality, MANY);
            PkTypeForSynchronization = ToType(relation.ToCardinality, ONE);
            Initialize();
        }

        /// <summary>
        /// Cardinality of the referencing end: "ONE" or "MANY".
        /// </summary>
        public string FkTypeForSynchronization { get; }

        /// <summary>
        /// Cardinality of the referenced end: "ONE" or "MANY".
        /// </summary>
        public string PkTypeForSynchronization { get; }

        /// <summary>
        /// Code 1 (one) gives "ONE" and 2 (many) "MANY"; 0 (none) or an unknown code keeps the
        /// foreign key default of the end.
        /// </summary>
        private static string ToType(int cardinality, string defaultType)
        {
            switch (cardinality)
            {
                case 1:
                    return ONE;
                case 2:
                    return MANY;
                default:
                    return defaultType;
            }
        }
    }
}
