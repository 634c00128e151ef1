/*
 * Immutable pair of column name and type, both set once through the constructor.
 */
namespace Brivitro.DataSources.Base.Models
{
    public class PKFKColumn
    {

        public PKFKColumn(string columnName, string columnType)
        {
            Name = columnName;
            Type = columnType;
        }
        public string Name { get;}
        public string Type { get; }
    }
}
