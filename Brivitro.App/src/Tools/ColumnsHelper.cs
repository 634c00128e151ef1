using System;
using System.Collections.Generic;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// Which cells of an object's grid a user may fill in.
    /// </summary>
    public static class ColumnsHelper
    {
        /// <summary>
        /// Fields that the import reads from the source; they are kept as the source has them.
        /// </summary>
        private static readonly HashSet<string> sourceFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Name", "Schema", "DataType", "DataTypeWithoutLength", "DataLength", "Size", "Nullable", "DefaultValue",
            "ComputedFormula", "Identity", "Position", "OrdinalPosition"
        };

        /// <summary>
        /// A cell is blocked when it is not in a row of an object, or when it holds a field read
        /// from the source in a row that came from the source. Titles, descriptions and custom
        /// fields stay open in every row.
        /// </summary>
        public static bool IsCellBlocked(BaseRow row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
            {
                return true;
            }

            return row.Source == UserTypeEnum.UserType.Database && sourceFields.Contains(fieldName);
        }
    }
}
