using Brivitro.Shared.Enums;

namespace Brivitro.Helpers
{
    /// <summary>
    /// Builds the names objects are shown under: the schema-qualified name and, for objects with a
    /// title, the title in brackets, e.g. "dbo.Orders (Customer orders)".
    /// </summary>
    public static class NamesGenerator
    {
        /// <summary>
        /// "schema.name" when the schema is shown and not empty, otherwise the name alone.
        /// </summary>
        public static string GetNameWithSchema(string schema, string name, bool showSchema)
        {
            return showSchema && !string.IsNullOrEmpty(schema)
                ? schema + "." + name
                : name;
        }

        /// <summary>
        /// The schema-qualified name with the title in brackets when there is one; separators and
        /// folders are named by their title alone.
        /// </summary>
        public static string GetName(string schema, string name, string title, SharedObjectTypeEnum.ObjectType objectType, bool showSchema)
        {
            if (objectType == SharedObjectTypeEnum.ObjectType.SeparatorLine || objectType == SharedObjectTypeEnum.ObjectType.Folder)
            {
                return title;
            }

            var result = GetNameWithSchema(schema, name, showSchema);
            return string.IsNullOrEmpty(title) ? result : result + " (" + title + ")";
        }
    }
}
