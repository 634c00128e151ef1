using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Documentations
{
    public class DocumentationForMenuObject : Progress.NavigationObjectWithProgress, IInitializable
    {
        public int DatabaseId { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Class { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
