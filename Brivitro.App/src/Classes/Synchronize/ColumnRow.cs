using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Reports;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using System.ComponentModel;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One column of a table, view or report as the import and the columns grid see it: what was
    /// read from the source or the repository, its place in the column tree (nested columns of
    /// JSON/struct types) and what links it carries (references, keys, terms, lookup).
    /// </summary>
    public class ColumnRow : BasicRow, IObjectWithLinkedTerms, IObjectWithSuggestedDescriptions, ILookupDraggable
    {
        /// <summary>
        /// Descriptions found for rows of the same name in other objects, by field name ("description",
        /// custom field names; case-insensitive); filled by the SuggestedDescriptionManager.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, List<string>> SuggestedDescriptions { get; } = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public ColumnRow()
        {
            ObjectType = SharedObjectTypeEnum.ObjectType.Column;
            ElementTypeForLinking = SharedObjectTypeEnum.ObjectType.Column;
            UniqueConstraintsDataContainer = new ColumnUniqueConstraintWithFkDataContainer();
            LinkedTermsDataContainer = new DataLinkDataContainer();
            ReferencesDataContainer = new ColumnReferenceDataContainer();
        }

        /// <summary>
        /// A row for a column read from the source during an import. The custom field values read
        /// with the column are kept when a custom fields support is given.
        /// </summary>
        public ColumnRow(ColumnSynchronizationObject synchronizationObject, BaseCustomFieldsSupport customFieldsSupport)
            : this()
        {
            Name = synchronizationObject.Name;
            Title = synchronizationObject.Title;
            Description = synchronizationObject.Description;
            Type = synchronizationObject.Type;
            Position = synchronizationObject.Position;
            DataType = synchronizationObject.Datatype;
            DataLength = synchronizationObject.DataLength;
            Nullable = synchronizationObject.Nullable ?? false;
            DefaultValue = synchronizationObject.DefaultValue;
            IsIdentity = synchronizationObject.IsIdentity ?? false;
            ComputedFormula = synchronizationObject.ComputedFormula;
            ExternalId = synchronizationObject.ExternalId;
            ParentExternalId = synchronizationObject.ParentExternalId;
            Path = synchronizationObject.Path;
            Level = synchronizationObject.Level;
            DatabaseName = synchronizationObject.DatabaseName;
            TableSchema = synchronizationObject.TableSchema;
            TableName = synchronizationObject.TableName;
            TableExternalId = synchronizationObject.TableExternalId;
            TableType = synchronizationObject.TableType;
            ConstraintType = synchronizationObject.ConstraintType;
            DbmsLastModificationDate = synchronizationObject.ModifyDate;
            Source = UserTypeEnum.UserType.Database;

            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(customFieldsSupport);
                CustomFields.RetrieveCustomFields(synchronizationObject);
            }
        }

        /// <summary>
        /// A row for a column stored in the repository. The stored row carries no custom field
        /// values, so CustomFields stays null and saving the row leaves them as they are.
        /// </summary>
        public ColumnRow(ColumnObject column, BaseCustomFieldsSupport customFieldsSupport = null)
            : this()
        {
            Id = column.ColumnId ?? 0;
            Name = column.Name;
            Status = SynchronizeStateEnum.DBStringToState(column.Status);
            Title = column.Title;
            Description = column.Description;
            Type = column.ItemType;
            Position = column.OrdinalPosition;
            DataType = column.Datatype;
            DataLength = column.DataLength;
            Nullable = column.Nullable;
            DefaultValue = column.DefaultValue;
            IsIdentity = column.IsIdentity;
            ComputedFormula = column.ComputedFormula;
            IsPrimaryKey = column.PrimaryKey;
            TableId = column.TableId;
            ReportId = column.ReportId;
            Sort = column.Sort;
            ParentId = column.ParentId;
            Path = column.Path;
            Level = column.Level;
            ExternalId = column.ExternalId;
            TableName = column.TableName;
            TableSchema = column.TableSchema;
            Source = UserTypeEnum.ObjectToType(column.Source) ?? UserTypeEnum.UserType.Database;
            CustomFieldsSupport = customFieldsSupport;
        }

        /// <summary>
        /// A table column shown in the columns grid of <paramref name="objectRow"/>.
        /// </summary>
        public ColumnRow(ObjectRow objectRow, ColumnWithReferenceObject column, BaseCustomFieldsSupport customFieldsSupport, bool contextShowSchema = false)
            : this(column, customFieldsSupport)
        {
            SetParentObject(objectRow);
            ContextShowSchema = contextShowSchema;
        }

        /// <summary>
        /// A report column shown in the columns grid of <paramref name="objectRow"/>.
        /// </summary>
        public ColumnRow(ObjectRow objectRow, ColumnWithDataLinksObject column, BaseCustomFieldsSupport customFieldsSupport)
            : this(column, customFieldsSupport)
        {
            SetParentObject(objectRow);
        }

        public int UniqueId { get; set; }

        public int? TableId { get; set; }

        public int? ReportId { get; set; }

        public override SharedObjectTypeEnum.ObjectType ObjectType { get; set; }

        /// <summary>
        /// Column type code (SharedObjectSubtypeEnum).
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The column type code (Type) read as a column subtype.
        /// </summary>
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype => SharedObjectSubtypeEnum.StringToType(SharedObjectTypeEnum.ObjectType.Column, Type);

        public int? Position { get; set; }

        public int? Sort { get; set; }

        public string DataType { get; set; }

        public string DataLength { get; set; }

        /// <summary>
        /// The data type without a length in brackets ("varchar(50)" gives "varchar").
        /// </summary>
        public string DataTypeWithoutLength
        {
            get
            {
                int bracket = DataType?.IndexOf('(') ?? -1;
                return bracket > 0 ? DataType.Substring(0, bracket).TrimEnd() : DataType;
            }
        }

        public bool Nullable { get; set; }

        public string DefaultValue { get; set; }

        public bool IsIdentity { get; set; }

        public bool IsPrimaryKey { get; set; }

        public string ComputedFormula { get; set; }

        public bool IsComputed => !string.IsNullOrEmpty(ComputedFormula);

        public string ExternalId { get; set; }

        public string ParentExternalId { get; set; }

        public string Path { get; set; }

        public int Level { get; set; }

        public int? ParentId { get; set; }

        public ColumnRow ParentColumn { get; set; }

        public BindingList<ColumnRow> Subcolumns { get; set; }

        public string DatabaseName { get; set; }

        public string TableSchema { get; set; }

        public string TableName { get; set; }

        public string TableExternalId { get; set; }

        public string TableType { get; set; }

        public string ConstraintType { get; set; }

        public System.DateTime? DbmsLastModificationDate { get; set; }

        /// <summary>
        /// Whether names of other objects shown with this column carry their schema.
        /// </summary>
        public bool ContextShowSchema { get; set; }

        /// <summary>
        /// The custom fields support the row was read with; null when none was given.
        /// </summary>
        public BaseCustomFieldsSupport CustomFieldsSupport { get; set; }

        /// <summary>
        /// The table or report that holds the column.
        /// </summary>
        public ObjectRow ParentObject { get; set; }

        /// <summary>
        /// Id of the documentation (database) the column's table or report belongs to; null while the
        /// parent object is not known.
        /// </summary>
        public int? ContainerId => ParentObject?.DatabaseId;

        /// <summary>
        /// The profiled value distribution of the column as the sparkline column draws it; null when
        /// the column was not profiled.
        /// </summary>
        public string SparklineRowDistributionText { get; set; }

        /// <summary>
        /// Type of the object that owns the column in term links (table-like or report-like).
        /// </summary>
        public SharedObjectTypeEnum.ObjectType DataLinkObjectType { get; set; } = SharedObjectTypeEnum.ObjectType.Table;

        public SharedObjectTypeEnum.ObjectType ParentObjectTypeForLinking => DataLinkObjectType;

        /// <summary>
        /// The column's synchronization state as stored (e.g. Deleted when it was dropped in the
        /// source).
        /// </summary>
        public SynchronizeStateEnum.SynchronizeState Status { get; set; }

        /// <summary>
        /// The type of the object the column belongs to (table, view ...), from its type code or
        /// else from the parent object row; null when neither is known.
        /// </summary>
        public override SharedObjectTypeEnum.ObjectType? ParentObjectType => SharedObjectTypeEnum.StringToType(TableType) ?? ParentObject?.Type;

        /// <summary>
        /// Id of the owner used in term links: the report for report-like owners, the table
        /// otherwise.
        /// </summary>
        public int ParentObjectIdForLinking => (SharedObjectTypeEnum.IsReportLikeObject(DataLinkObjectType) ? ReportId : TableId) ?? 0;

        public SharedObjectTypeEnum.ObjectType ElementTypeForLinking { get; set; }

        public ColumnUniqueConstraintWithFkDataContainer UniqueConstraintsDataContainer { get; set; }

        public DataLinkDataContainer LinkedTermsDataContainer { get; set; }

        public string LinkedTermsIdsWithBracesString => string.Concat(LinkedTermsDataContainer?.Data?.Select(x => x.IdWithBraces) ?? Enumerable.Empty<string>());

        public ColumnReferenceDataContainer ReferencesDataContainer { get; set; }

        /// <summary>
        /// A few approved values of the lookup the column is linked to, comma separated; set by
        /// <see cref="GetLinkedLookupSampleValues"/>.
        /// </summary>
        public string LinkedLookupSampleValues { get; private set; }

        /// <summary>
        /// How many values of the linked lookup <see cref="LinkedLookupSampleValues"/> shows.
        /// </summary>
        public const int LookupSampleValuesCount = 5;

        /// <summary>
        /// Reads sample values of the linked lookup; none for a column without a lookup.
        /// </summary>
        public void GetLinkedLookupSampleValues()
        {
            LinkedLookupSampleValues = LookupId == null
                ? null
                : string.Join(", ", App.StaticData.Commands.Select.Lookups.GetLookupApprovedValues(LookupId.Value, LookupSampleValuesCount));
        }

        public int? LookupId { get; set; }

        public int? LookupDatabaseId { get; set; }

        public string LookupName { get; set; }

        public string LookupDescriptionPlain { get; set; }

        /// <summary>
        /// The linked lookup as a link to its node; null for a column without a lookup (see
        /// <see cref="SetLookupNode"/>).
        /// </summary>
        public NodeForHyperLinkEdit LookupNode { get; private set; }

        /// <summary>
        /// Builds <see cref="LookupNode"/> again from the lookup fields, after the lookup was linked or
        /// unlinked.
        /// </summary>
        public void SetLookupNode()
        {
            LookupNode = LookupId == null
                ? null
                : new NodeForHyperLinkEdit(new NodeData
                {
                    Id = LookupId,
                    Type = SharedObjectTypeEnum.ObjectType.Lookup,
                    ContainerId = LookupDatabaseId,
                    ContainerType = SharedObjectTypeEnum.ObjectType.Database
                }, LookupName);
        }

        /// <summary>
        /// The column's name after the path of its parent columns, with its title, e.g.
        /// "address.street (Street)".
        /// </summary>
        public string FullName => Brivitro.Shared.Tools.ERD.ColumnNames.GetFullName(Path, Name, Title);

        /// <summary>
        /// <see cref="FullName"/> for HTML captions, with the column's own name in bold.
        /// </summary>
        public string FullNameFormatted => Brivitro.Shared.Tools.ERD.ColumnNames.GetFullNameFormatted(Path, Name, Title);

        /// <summary>
        /// Name shown for the column: its title when it has one, else its name.
        /// </summary>
        public string DisplayName => string.IsNullOrEmpty(Title) ? Name : Title;

        private void SetParentObject(ObjectRow objectRow)
        {
            ParentObject = objectRow;
            if (objectRow?.Type != null)
            {
                DataLinkObjectType = objectRow.Type.Value;
            }
        }
    }
}
