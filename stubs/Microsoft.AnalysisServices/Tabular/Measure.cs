// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a measure of a table. No server can be reached
// from here, so these objects only ever hold what code puts into them.
namespace Microsoft.AnalysisServices.Tabular
{
    public class Measure : NamedMetadataObject
    {
        public string Description { get; set; }
        public string Expression { get; set; }
        public bool IsHidden { get; set; }
        public string FormatString { get; set; }
        public string DisplayFolder { get; set; }
        public Table Table { get; set; }
        public override ObjectType ObjectType => ObjectType.Measure;
    }
}
