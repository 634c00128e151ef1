/*
 * Maps schema update kinds to and from upper-case strings, with Edit as the fallback in both
 * directions.
 */
namespace Brivitro.App.Enums
{
    public class SchemaUpdateTypeEnum
    {
        public enum SchemaUpdateType
        {
            Import, Update, Edit
        }

        public static string TypeToString(SchemaUpdateType type)
        {
            switch (type)
            {
                case SchemaUpdateType.Import:
                    return "IMPORT";
                case SchemaUpdateType.Update:
                    return "UPDATE";
                case SchemaUpdateType.Edit:
                // Any value outside the declared members, such as an integer cast to the enum, is
                // written as "EDIT".
                default:
                    return "EDIT";
            }
        }

        public static SchemaUpdateType StringToType(string type)
        {
            switch (type)
            {
                case "IMPORT":
                    return SchemaUpdateType.Import;
                case "UPDATE":
                    return SchemaUpdateType.Update;
                case "EDIT":
                // Null or unrecognised strings, including lower-case spellings, parse as Edit.
                default:
                    return SchemaUpdateType.Edit;
            }
        }
    }
}
