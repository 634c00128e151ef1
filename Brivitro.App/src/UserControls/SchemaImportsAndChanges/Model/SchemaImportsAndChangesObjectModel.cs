using Brivitro.Model.Data.SchemaImportsAndChanges;

namespace Brivitro.App.UserControls.SchemaImportsAndChanges.Model
{
    /// <summary>
    /// One import or change of a schema as shown in the imports and changes report.
    /// </summary>
    public class SchemaImportsAndChangesObjectModel : SchemaImportsAndChangesObject
    {
        public const string SCHEMA_UPDATE_ROW_TYPE = "SCHEMA_UPDATE";

        public SchemaImportsAndChangesObjectModel()
        {
        }

        /// <summary>
        /// A change row; the object name includes the schema when showSchema is set.
        /// </summary>
        public SchemaImportsAndChangesObjectModel(SchemaImportsAndChangesObject change, bool showSchema)
        {
            Id = change.Id;
            RowType = change.RowType;
            UpdateId = change.UpdateId;
            ImportDate = change.ImportDate;
            RepositoryLogin = change.RepositoryLogin;
            DatabaseId = change.DatabaseId;
            DatabaseTitle = change.DatabaseTitle;
            ObjectId = change.ObjectId;
            ObjectType = change.ObjectType;
            ObjectSubtype = change.ObjectSubtype;
            ObjectSchema = change.ObjectSchema;
            ObjectName = change.ObjectName;
            ObjectExternalId = change.ObjectExternalId;
            ObjectTitle = change.ObjectTitle;
            ElementName = change.ElementName;
            Operation = change.Operation;
            Attribute = change.Attribute;
            OldValue = change.OldValue;
            NewValue = change.NewValue;
            Description = change.Description;
            DescriptionBy = change.DescriptionBy;
            DescriptionDate = change.DescriptionDate;
            ShowSchema = showSchema;
        }

        /// <summary>
        /// The row of an import itself; its comment is the description of the schema update.
        /// </summary>
        public SchemaImportsAndChangesObjectModel(SchemaImportsAndChangesImportObject import)
        {
            Id = import.UpdateId;
            RowType = SCHEMA_UPDATE_ROW_TYPE;
            UpdateId = import.UpdateId;
            ImportDate = import.ImportDate;
            RepositoryLogin = import.RepositoryLogin;
            DatabaseId = import.DatabaseId;
            DatabaseTitle = import.DatabaseTitle;
            Description = import.Description;
            DescriptionBy = import.DescriptionBy;
            DescriptionDate = import.DescriptionDate;
        }

        public bool ShowSchema { get; set; }

        public string ObjectDisplayName => Brivitro.Helpers.NamesGenerator.GetNameWithSchema(ObjectSchema, ObjectName, ShowSchema);
    }
}
