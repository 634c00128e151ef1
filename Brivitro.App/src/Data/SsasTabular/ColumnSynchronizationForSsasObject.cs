using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices.Tabular;

namespace Brivitro.App.Data.SsasTabular
{
    /// <summary>
    /// A column of an Analysis Services tabular model to import: a column or a measure of a table
    /// (whose table is a table), or of a perspective table (whose table is a view). A calculated
    /// column and a measure carry their DAX expression as the computed formula. The custom field
    /// map (field position to property name) is kept for the fields of columns.
    /// </summary>
    public class ColumnSynchronizationForSsasObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForSsasObject(Column column, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            Dictionary<int, string> customFieldsProperties)
            : this(column, column.Table?.Name, SharedObjectTypeEnum.ObjectType.Table, objectsToLoadCustomFields, customFieldsProperties)
        {
        }

        public ColumnSynchronizationForSsasObject(PerspectiveColumn perspectiveColumn, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            Dictionary<int, string> customFieldsProperties)
            : this(perspectiveColumn.Column, perspectiveColumn.PerspectiveTable?.Name ?? perspectiveColumn.Column?.Table?.Name,
                  SharedObjectTypeEnum.ObjectType.View, objectsToLoadCustomFields, customFieldsProperties)
        {
            Name = perspectiveColumn.Name ?? Name;
        }

        public ColumnSynchronizationForSsasObject(Measure measure, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
            : this(measure, measure.Table?.Name, SharedObjectTypeEnum.ObjectType.Table, objectsToLoadCustomFields)
        {
        }

        public ColumnSynchronizationForSsasObject(PerspectiveMeasure perspectiveMeasure, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
            : this(perspectiveMeasure.Measure, perspectiveMeasure.PerspectiveTable?.Name ?? perspectiveMeasure.Measure?.Table?.Name,
                  SharedObjectTypeEnum.ObjectType.View, objectsToLoadCustomFields)
        {
            Name = perspectiveMeasure.Name ?? Name;
        }

        /// <summary>
        /// The custom field map of the import: field position to the name of the property it is
        /// read from.
        /// </summary>
        public Dictionary<int, string> CustomFieldsProperties { get; }

        private ColumnSynchronizationForSsasObject(Column column, string tableName, SharedObjectTypeEnum.ObjectType tableType,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, Dictionary<int, string> customFieldsProperties)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            CustomFieldsProperties = customFieldsProperties ?? new Dictionary<int, string>();
            TableName = tableName;
            TableType = SharedObjectTypeEnum.TypeToString(tableType);
            Name = column?.Name;
            Description = column?.Description;
            Datatype = column?.DataType.ToString();
            Nullable = column?.IsNullable;
            ComputedFormula = (column as CalculatedColumn)?.Expression;
            IsComputed = column is CalculatedColumn;
            Level = 1;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                IsComputed == true ? SharedObjectSubtypeEnum.ObjectSubtype.COMPUTED_COLUMN : SharedObjectSubtypeEnum.ObjectSubtype.Column);
            Initialize();
        }

        private ColumnSynchronizationForSsasObject(Measure measure, string tableName, SharedObjectTypeEnum.ObjectType tableType,
            IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            CustomFieldsProperties = new Dictionary<int, string>();
            TableName = tableName;
            TableType = SharedObjectTypeEnum.TypeToString(tableType);
            Name = measure?.Name;
            Description = measure?.Description;
            ComputedFormula = measure?.Expression;
            IsComputed = true;
            Level = 1;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.CubeMeasure);
            Initialize();
        }
    }
}
