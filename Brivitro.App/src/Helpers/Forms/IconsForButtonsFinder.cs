using System.Drawing;
using System.Text.RegularExpressions;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.Forms
{
    /// <summary>
    /// Images of the large buttons that add objects.
    /// </summary>
    public static class IconsForButtonsFinder
    {
        /// <summary>
        /// The 32-pixel "design" image of the object type, named after the type in snake case (e.g.
        /// design_sql_query_32 for SqlQuery); the table's image for a type without its own.
        /// </summary>
        public static Image ReturnImageForDesignButtonItem32(SharedObjectTypeEnum.ObjectType objectType)
        {
            string typeName = Regex.Replace(objectType.ToString(), "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", "_").ToLowerInvariant();
            return Brivitro.Resources.Resources.ResourceManager.GetObject("design_" + typeName + "_32") as Image
                   ?? Brivitro.Resources.Resources.design_table_32;
        }
    }
}
