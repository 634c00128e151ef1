using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Kinds of text shown on a data lineage flow (a column, a column name, a transformation, an error).
    /// </summary>
    public static class FlowTextValueTypeEnum
    {
        public enum FlowTextValueType
        {
            Column,
            ColumnName,
            Error,
            Transformation
        }
    }
}
