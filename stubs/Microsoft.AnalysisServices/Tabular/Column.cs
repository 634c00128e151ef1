// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a column of a table. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public abstract class Column : NamedMetadataObject
    {
        public string Description { get; set; }
        public DataType DataType { get; set; }
        public bool IsHidden { get; set; }
        public bool IsNullable { get; set; } = true;
        public bool IsKey { get; set; }
        public bool IsUnique { get; set; }
        public string FormatString { get; set; }
        public string DisplayFolder { get; set; }
        public Table Table { get; set; }
        public ColumnType Type { get; protected set; }
        public override ObjectType ObjectType => ObjectType.Column;
    }
}
