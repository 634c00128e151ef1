// Stand-in for the Microsoft.AnalysisServices package: a database on a server.
namespace Microsoft.AnalysisServices
{
    /// <summary>
    /// Unlike AMO's Database, this one derives from no base class.
    /// </summary>
    public class Database
    {
        public string Name { get; set; }

        public string ID { get; set; }

        public Tabular.Model Model { get; set; }

        public ModelComponentCollection<Cube> Cubes { get; } = new ModelComponentCollection<Cube>();

        public ModelComponentCollection<Dimension> Dimensions { get; } = new ModelComponentCollection<Dimension>();

        public ModelComponentCollection<DataSourceView> DataSourceViews { get; } = new ModelComponentCollection<DataSourceView>();

        public ModelComponentCollection<DataSource> DataSources { get; } = new ModelComponentCollection<DataSource>();
    }
}
