using Brivitro.Hevo.Models.Raw;

namespace Brivitro.Hevo.Models.Final
{
    /// <summary>
    /// A column of a mapped table; only its name and type are known.
    /// </summary>
    public class Column
    {
        public string Name { get; set; }
        public string ColumnType { get; set; }

        public Column(RawHevoField rawField)
        {
            Name = rawField.Name;
            ColumnType = rawField.Type;
        }
    }
}
