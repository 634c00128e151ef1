using System.Collections.Generic;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.App.Data.MetadataServer.Model
{
    /// <summary>
    /// A column with its place in the column tree: the columns nested in it and the column it is
    /// nested in (null for a root column).
    /// </summary>
    public class ColumnObjectExtended<T> where T : ColumnObject
    {
        public ColumnObjectExtended(T columnObject)
        {
            ColumnObject = columnObject;
        }

        public T ColumnObject { get; }

        public List<ColumnObjectExtended<T>> Subcolumns { get; set; } = new List<ColumnObjectExtended<T>>();

        public ColumnObjectExtended<T> ParentColumn { get; set; }
    }
}
