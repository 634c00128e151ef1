using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Areas
{
    public class AreaForMenuObject : Progress.NavigationObjectWithProgress, IInitializable
    {
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
        public int Id { get; set; }
        public string Type { get; set; }
    }
}
