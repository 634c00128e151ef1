/*
 * Job kinds with explicit numeric values, each paired with a Description attribute text that
 * System.ComponentModel can read. The numbers skip values such as 7 and 8, so a new member needs
 * an explicit number; left implicit after CsvFileAi it would become 13.
 */
using System.ComponentModel;

namespace Brivitro.Scheduler.Enums
{
    public enum JobType
    {
        [Description("Import lookups values")]
        RefreshLookupsByDatabaseId = 2,
        
        [Description("Refresh Steward Hub")]
        RefreshStewardHub = 3,
        
        [Description("Export from Brivitro command file")]
        ExportDocumentation = 4,
        
        [Description("Import changes")]
        ImportConnector = 5,
        
        [Description("Refresh Data Profiling")]
        RefreshDataProfiling = 6,

        [Description("Test connection")] 
        TestConnection = 9,

        [Description("Refresh Keywords")]
        RefreshKeywords = 10,

        [Description("Data Quality")]
        DataQuality = 11,
        [Description("Import CSV file with AI")]
        CsvFileAi = 12,
    }
}
