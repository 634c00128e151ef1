namespace Brivitro.Model.Data.StewardHub.Models
{
    public class LookupForStewardHub
    {
        public int Counter { get; set; }
        public string DatabaseClass { get; set; }
        public bool? DatabaseDatabaseShowSchema { get; set; }
        public bool? DatabaseMultipleSchemas { get; set; }
        public string DatabaseName { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public string Host { get; set; }
        public int Id { get; set; }
    }
}
