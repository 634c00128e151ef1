/*
 * Turns Analysis Services multidimensional metadata, read through AMO objects and data source view
 * DataSets, into column rows to import. Every constructor first decides which custom fields to
 * load. It then fills the name, parents and type, marks the column computed when an expression is
 * present, and calls the base Initialize last. The DataTable and DataColumn constructors pass
 * Initialize the custom field values found in their extended properties. SetFieldsToLoad and
 * GetValuesFromExtendedProperties both work from the same int-to-title field map.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Microsoft.AnalysisServices;

namespace Brivitro.App.Data.SsasMultidimensional.Model
{
    /// <summary>
    /// A column of an Analysis Services multidimensional object to import: an attribute of a
    /// dimension, a column of a data source view table, a calculated member of a cube's script, or
    /// a measure group, measure, KPI or cube dimension of a cube. Measures sit at level 2 under
    /// their measure group (the path). Custom field values are read from the extended properties
    /// of data source view tables and columns, by field title.
    /// </summary>
    public class ColumnSynchronizationForSsasMultidimensionalObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForSsasMultidimensionalObject(AttributeColumn column, IEnumerable<int> fieldsIds,
            Dictionary<int, string> fieldsColumnIndexesAndTitles)
        {
            SetFieldsToLoad(fieldsIds, fieldsColumnIndexesAndTitles);
            var attribute = column.DimensionAttribute;
            Name = attribute.Name;
            Description = attribute.Description;
            // The Parent of a dimension attribute is its dimension, so the dimension's name is
            // used as the table name; it is null when the attribute has no parent.
            TableName = attribute.Parent?.Name;
            ExternalId = attribute.ID;
            ComputedFormula = column.ComputedColumnExpression;
            // A null or empty expression leaves the attribute a plain column; any text makes it
            // the computed column subtype.
            IsComputed = !string.IsNullOrEmpty(column.ComputedColumnExpression);
            Level = 1;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                IsComputed == true ? SharedObjectSubtypeEnum.ObjectSubtype.COMPUTED_COLUMN : SharedObjectSubtypeEnum.ObjectSubtype.Column);
            Initialize();
        }

        /// <summary>
        /// A data source view table as the level-1 entry of its own columns.
        /// </summary>
        public ColumnSynchronizationForSsasMultidimensionalObject(string databaseName, DataTable table, IEnumerable<int> fieldsIds,
            Dictionary<int, string> fieldsColumnIndexesAndTitles)
        {
            SetFieldsToLoad(fieldsIds, fieldsColumnIndexesAndTitles);
            DatabaseName = databaseName;
            Name = table.TableName;
            TableName = table.TableName;
            // For example, dataset "Dsv" and table "Sales" give "Dsv.Sales". A table with no
            // DataSet gives ".Sales", because a null operand concatenates as empty.
            TableExternalId = table.DataSet?.DataSetName + "." + table.TableName;
            Level = 1;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.Column);
            Initialize(GetValuesFromExtendedProperties(table.ExtendedProperties, fieldsColumnIndexesAndTitles));
        }

        public ColumnSynchronizationForSsasMultidimensionalObject(string databaseName, DataColumn column, IEnumerable<int> fieldsIds,
            Dictionary<int, string> fieldsColumnIndexesAndTitles)
        {
            SetFieldsToLoad(fieldsIds, fieldsColumnIndexesAndTitles);
            DatabaseName = databaseName;
            Name = column.ColumnName;
            // DataColumn.Caption defaults to the column name, so Title is set only when a caption
            // was given that differs from it.
            Title = column.Caption != column.ColumnName ? column.Caption : null;
            TableName = column.Table?.TableName;
            TableExternalId = column.Table?.DataSet?.DataSetName + "." + column.Table?.TableName;
            // Type.Name gives the short CLR name, such as Int32 for an int column.
            Datatype = column.DataType?.Name;
            Nullable = column.AllowDBNull;
            // Ordinal is zero-based, so the first column gets position 1; a column that is not in
            // a table has ordinal -1 and gets 0.
            Position = column.Ordinal + 1;
            // Contains is checked first, so a missing key gives null; a stored value is turned
            // into text with ToString.
            ComputedFormula = column.ExtendedProperties.Contains("ComputedColumnExpression")
                ? column.ExtendedProperties["ComputedColumnExpression"]?.ToString()
                : null;
            IsComputed = !string.IsNullOrEmpty(ComputedFormula);
            Level = 1;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column,
                IsComputed == true ? SharedObjectSubtypeEnum.ObjectSubtype.COMPUTED_COLUMN : SharedObjectSubtypeEnum.ObjectSubtype.Column);
            Initialize(GetValuesFromExtendedProperties(column.ExtendedProperties, fieldsColumnIndexesAndTitles));
        }

        /// <summary>
        /// A calculated member sits under its measure group (the path) when the script names one.
        /// </summary>
        public ColumnSynchronizationForSsasMultidimensionalObject(string databaseName, CalculatedMeasure measure, IEnumerable<int> fieldsIds,
            Dictionary<int, string> fieldsColumnIndexesAndTitles)
        {
            SetFieldsToLoad(fieldsIds, fieldsColumnIndexesAndTitles);
            DatabaseName = databaseName;
            Name = measure.Name;
            TableName = measure.CubeName;
            Path = measure.AssociatedMeasureGroup;
            ComputedFormula = measure.Expression;
            // IsComputed is set unconditionally, even when Expression is empty.
            IsComputed = true;
            // The measure stays at level 1 even with a measure group in Path, unlike the AMO
            // measures below, which go to level 2.
            Level = 1;
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.CubeMeasure);
            Initialize();
        }

        public ColumnSynchronizationForSsasMultidimensionalObject(NamedComponent component, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields,
            Dictionary<int, string> fieldsColumnIndexesAndTitles)
        {
            // This constructor takes the custom field list as given instead of filtering it
            // through SetFieldsToLoad.
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Name = component.Name;
            Description = component.Description;
            ExternalId = component.ID;
            Level = 1;
            // These defaults apply to every component type and the switch only overrides them. A
            // type that is not listed keeps level 1, the plain column subtype and no table name.
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.Column);
            switch (component)
            {
                case MeasureGroup measureGroup:
                    TableName = measureGroup.Parent?.Name;
                    break;
                case Measure measure:
                    // A measure's table is its cube and its path is its measure group, which
                    // places it one level below the group.
                    TableName = measure.ParentCube?.Name;
                    Path = measure.Parent?.Name;
                    // DataType is an enum, so its member name is stored as text.
                    Datatype = measure.DataType.ToString();
                    Level = 2;
                    Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, SharedObjectSubtypeEnum.ObjectSubtype.CubeMeasure);
                    break;
                case CubeDimension cubeDimension:
                    TableName = cubeDimension.Parent?.Name;
                    break;
                case DimensionAttribute attribute:
                    TableName = attribute.Parent?.Name;
                    break;
            }
            Initialize();
        }

        private void SetFieldsToLoad(IEnumerable<int> fieldsIds, Dictionary<int, string> fieldsColumnIndexesAndTitles)
        {
            // Null inputs count as empty. For example, ids {1, 3} with the map {1: Owner, 2: Area,
            // 3: Note} keep {1: Owner, 3: Note}; ids missing from the map are ignored.
            var ids = new HashSet<int>(fieldsIds ?? Enumerable.Empty<int>());
            FieldsToLoadCodes = (fieldsColumnIndexesAndTitles ?? new Dictionary<int, string>())
                .Where(field => ids.Contains(field.Key))
                .ToDictionary(field => field.Key, field => field.Value);
        }

        private static Dictionary<int, string> GetValuesFromExtendedProperties(PropertyCollection extendedProperties,
            Dictionary<int, string> fieldsColumnIndexesAndTitles)
        {
            // Results are keyed by the field's number and looked up by its title. For example, the
            // map {1: Owner} with an extended property Owner holding Ops gives {1: Ops}.
            var values = new Dictionary<int, string>();
            if (extendedProperties == null || fieldsColumnIndexesAndTitles == null)
            {
                return values;
            }
            // The whole map passed in is scanned, not the filtered FieldsToLoadCodes, and a
            // property that holds null is stored as a null value.
            foreach (var field in fieldsColumnIndexesAndTitles)
            {
                // The null-title check comes first because PropertyCollection is a Hashtable, and
                // Hashtable.Contains throws on a null key.
                if (field.Value != null && extendedProperties.Contains(field.Value))
                {
                    values[field.Key] = extendedProperties[field.Value]?.ToString();
                }
            }
            return values;
        }
    }
}
