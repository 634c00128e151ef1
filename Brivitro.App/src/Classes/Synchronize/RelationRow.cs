using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One relation (foreign key) between a referencing (FK) table and a referenced (PK) table,
    /// with its column pairs, as read from the source during an import or from the repository.
    /// </summary>
    public class RelationRow : BaseRow
    {
        public RelationRow()
        {
            Columns = new List<RelationColumnRow>();
        }

        /// <summary>
        /// A relation read from the source. Only the first column pair is read here; the import
        /// adds the other pairs of the relation to <see cref="Columns"/>. The custom field values
        /// read with it are kept when a custom fields support is given.
        /// </summary>
        public RelationRow(RelationSynchronizationObject synchronizationObject, BaseCustomFieldsSupport customFieldsSupport)
            : this()
        {
            Name = synchronizationObject.Name;
            Description = synchronizationObject.Description;
            FKTableDatabaseName = synchronizationObject.FkTableDatabaseName;
            FKTableSchema = synchronizationObject.FkTableSchema;
            FKTableName = synchronizationObject.FkTableName;
            PKTableDatabaseName = synchronizationObject.RefTableDatabaseName;
            PKTableSchema = synchronizationObject.RefTableSchema;
            PKTableName = synchronizationObject.RefTableName;
            UpdateRule = synchronizationObject.UpdateRule;
            DeleteRule = synchronizationObject.DeleteRule;
            Source = UserTypeEnum.UserType.Database;

            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(customFieldsSupport);
                CustomFields.RetrieveCustomFields(synchronizationObject);
            }
        }

        /// <summary>
        /// A stored relation read with one of its column pairs. <paramref name="isForXml"/> tells
        /// that the row is read for an XML export.
        /// </summary>
        public RelationRow(RelationWithColumnAndUniqueConstraint row, bool isForXml, BaseCustomFieldsSupport customFieldsSupport)
            : this()
        {
            Id = row.TableRelationId;
            Name = row.Name;
            Title = row.Title;
            Description = row.Description;
            FKTableId = row.FkTableId;
            FKTableDatabaseName = row.FkTableDatabaseName;
            FKTableSchema = row.FkTableSchema;
            FKTableName = row.FkTableName;
            FKTableTitle = row.FkTableTitle;
            PKTableId = row.PkTableId;
            PKTableDatabaseName = row.PkTableDatabaseName;
            PKTableSchema = row.PkTableSchema;
            PKTableName = row.PkTableName;
            PKTableTitle = row.PkTableTitle;
            PkType = row.PkType;
            FkType = row.FkType;
            UpdateRule = row.UpdateRule;
            DeleteRule = row.DeleteRule;
            IsForXml = isForXml;
            Source = UserTypeEnum.ObjectToType(row.Source) ?? UserTypeEnum.UserType.Database;
            CustomFieldsSupport = customFieldsSupport;
            if (row.TableRelationColumnId != null)
            {
                Columns.Add(new RelationColumnRow(row));
            }
        }

        public int? FKTableId { get; set; }

        public string FKTableDatabaseName { get; set; }

        public string FKTableSchema { get; set; }

        public string FKTableName { get; set; }

        public string FKTableTitle { get; set; }

        public int? PKTableId { get; set; }

        public string PKTableDatabaseName { get; set; }

        public string PKTableSchema { get; set; }

        public string PKTableName { get; set; }

        public string PKTableTitle { get; set; }

        /// <summary>
        /// Cardinality code of the PK side.
        /// </summary>
        public string PkType { get; set; }

        /// <summary>
        /// Cardinality code of the FK side.
        /// </summary>
        public string FkType { get; set; }

        public string UpdateRule { get; set; }

        public string DeleteRule { get; set; }

        public bool IsForXml { get; set; }

        /// <summary>
        /// The custom fields support the row was read with; null when none was given.
        /// </summary>
        public BaseCustomFieldsSupport CustomFieldsSupport { get; set; }

        public List<RelationColumnRow> Columns { get; set; }
    }
}
