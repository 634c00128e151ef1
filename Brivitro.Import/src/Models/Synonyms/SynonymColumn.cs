/*
 * Keeps a flat copy of one column for a synonym. It can be built from a stored ColumnObject or
 * from a ColumnSynchronizationObject, and it can be turned back into a new
 * ColumnSynchronizationObject. The two constructors fill almost the same fields but differ in
 * where the type and the constraint come from and in whether Id is set. The conversion back copies
 * the location and the column details but leaves out Id and Type, so neither survives a round trip
 * through this class.
 */
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Models.Synonyms
{
    public class SynonymColumn
    {
        public int? Id { get; set; }
        public string DatabaseName { get; set; }
        public string TableName { get; set; }
        public string TableSchema { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int? Position { get; set; }
        public string Datatype { get; set; }
        public string Description { get; set; }
        public string ConstraintType { get; set; }
        public bool? Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool? IsIdentity { get; set; }
        public bool? IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public string DataLength { get; set; }
        
        /// <summary>
        /// The database, schema and table names come from the arguments, not from columnObject, so
        /// the caller decides which location the copy records.
        /// </summary>
        public SynonymColumn(string databaseName, string tableSchema, string tableName, ColumnObject columnObject)
        {
            DatabaseName = databaseName;
            TableSchema = tableSchema;
            TableName = tableName;

            Name = columnObject.Name;
            Type = columnObject.ItemType;
            Id =  columnObject.ColumnId;
            // The column's ordinal position is stored as the Position value.
            Position = columnObject.OrdinalPosition;
            Datatype = columnObject.Datatype;
            Description = columnObject.Description;
            // Only a primary key is carried over, as "P". Every other column gets a null
            // constraint type, so other kinds of constraint are not kept from a ColumnObject.
            ConstraintType = columnObject.PrimaryKey ? "P" : null;
            Nullable = columnObject.Nullable;
            DefaultValue = columnObject.DefaultValue;
            IsIdentity = columnObject.IsIdentity;
            IsComputed = columnObject.IsComputed;
            ComputedFormula = columnObject.ComputedFormula;
            DataLength = columnObject.DataLength;
        }
        
        /// <summary>
        /// Id is never set by this constructor and stays null. The constraint type is copied as it
        /// is, rather than being derived from a primary key flag.
        /// </summary>
        public SynonymColumn(ColumnSynchronizationObject columnSynchronizationObject)
        {
            DatabaseName = columnSynchronizationObject.DatabaseName;
            TableSchema = columnSynchronizationObject.TableSchema;
            TableName = columnSynchronizationObject.TableName;

            Name = columnSynchronizationObject.Name;
            // Type comes from the synchronization object's item type method instead of from a
            // stored item type property.
            Type = columnSynchronizationObject.GetItemTypeForSynchronization();
            Position = columnSynchronizationObject.Position;
            Datatype = columnSynchronizationObject.Datatype;
            Description = columnSynchronizationObject.Description;
            ConstraintType = columnSynchronizationObject.ConstraintType;
            Nullable = columnSynchronizationObject.Nullable;
            DefaultValue = columnSynchronizationObject.DefaultValue;
            IsIdentity = columnSynchronizationObject.IsIdentity;
            IsComputed = columnSynchronizationObject.IsComputed;
            ComputedFormula = columnSynchronizationObject.ComputedFormula;
            DataLength = columnSynchronizationObject.DataLength;
        }
        
        /// <summary>
        /// Builds a new synchronization object from the stored values. Id and Type are not copied,
        /// so a column made by the sync-object constructor and converted back loses its item type.
        /// </summary>
        public ColumnSynchronizationObject ToColumnSynchronizationObject()
        {
            return new ColumnSynchronizationObject
            {
                DatabaseName = DatabaseName,
                TableSchema = TableSchema,
                TableName = TableName,
                Name = Name,
                Position = Position,
                Datatype = Datatype,
                Description = Description,
                ConstraintType = ConstraintType,
                Nullable = Nullable,
                DefaultValue = DefaultValue,
                IsIdentity = IsIdentity,
                IsComputed = IsComputed,
                ComputedFormula = ComputedFormula,
                DataLength = DataLength
            };
        }
    }
}
