using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    public class DataLinkObject : IInitializable
    {
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectSchemaShowSchema { get; set; }
        public string ObjectNameWithTitle { get; set; }
        public string ElementName { get; set; }
        public int TermTypeSort { get; set; }
        public int? TermId { get; set; }
        public string TermTitle { get; set; }
        public string LinkedObjectType { get; set; }
        /// <summary>Id of the mapping (the link); null for a link not stored yet.</summary>
        public int? MappingId { get; set; }
        /// <summary>The object the term is linked to.</summary>
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        /// <summary>The element of the object (a column, ...) the term is linked to; null for the whole object.</summary>
        public int? ElementId { get; set; }
        public string ElementType { get; set; }
        /// <summary>Description of the link.</summary>
        public string Description { get; set; }
        public string TermType { get; set; }
        public string TermDescriptionPlain { get; set; }

        /// <summary>
        /// The object's name with its title, schema-qualified when the schema is shown.
        /// </summary>
        public string FullNameWithTitleForObject =>
            !string.IsNullOrEmpty(ObjectSchema) && (ObjectSchemaShowSchema == "1" || string.Equals(ObjectSchemaShowSchema, "true", System.StringComparison.OrdinalIgnoreCase))
                ? ObjectSchema + "." + ObjectNameWithTitle
                : ObjectNameWithTitle;

        /// <summary>
        /// One line for lists: "name (title): description", each part only when given, e.g.
        /// "Customer: A person who buys" for no name.
        /// </summary>
        public static string CreateShortDescriptionFormatted(string name, string title, string description)
        {
            string caption = string.IsNullOrEmpty(name)
                ? title
                : string.IsNullOrEmpty(title) ? name : name + " (" + title + ")";
            if (string.IsNullOrEmpty(description))
            {
                return caption;
            }

            return string.IsNullOrEmpty(caption) ? description : caption + ": " + description;
        }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
