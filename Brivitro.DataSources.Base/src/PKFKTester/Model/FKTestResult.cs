/*
 * Outcome of one foreign key test: string verdicts, nullable counts of keys and rows on the
 * foreign side, an authorization flag, and a stored exception carried as data.
 */
namespace Brivitro.DataSources.Base.PKFKTester.Model
{
    public class FKTestResult
    {
        /// <summary>
        /// The verdict fields are strings rather than booleans, so their allowed values are set by
        /// whatever code fills them.
        /// </summary>
        public string IsNonEmpty { get; set; }
        public string ReferentialIntegrity { get; set; }
        public long? ForeignKeys { get; set; }
        public long? ForeignTableRowsCount { get; set; }
        public long? MatchingForeignKeys { get; set; }
        public long? MatchingForeignKeysRowsCount { get; set; }
        public long? NullForeignRowsCount { get; set; }
        public long? OrphanedForeignKeys { get; set; }
        public long? OrphanedForeignKeyRowsCount { get; set; }
        public string FKTest { get; set; }
        public string ColumnsCorrectnessTest { get; set; }
        public bool AuthorizationError { get; set; }
        public System.Exception HandledException{ get; set; }
    }
}
