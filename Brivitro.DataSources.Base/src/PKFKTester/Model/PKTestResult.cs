/*
 * Outcome of a primary key test: string verdicts for non-emptiness, non-null, uniqueness and
 * physical constraint, plus nullable row, null and non-unique counts.
 */
namespace Brivitro.DataSources.Base.PKFKTester.Model
{
    public class PKTestResult
    {
        public string IsNonEmpty { get; set; }
        public string IsNotNull { get; set; }
        public string IsUnique { get; set; }
        public string PhysicalConstraint { get; set; }
        public long? RowCount { get; set; }
        public long? NullRowsCount { get; set; }
        public long? NonUniqueRowsCount { get; set; }
        public string PKTest { get; set; }
    }
}
