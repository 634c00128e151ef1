using System;

namespace Brivitro.App.DataProfiling.Tools
{
    /// <summary>
    /// How far a profiling run has got: the columns done out of those to do, and the queries run.
    /// Init starts a new run.
    /// </summary>
    public class ProfilingProgress
    {
        public int ColumnsToProfile { get; set; }

        public int ColumnsProfiled { get; private set; }

        public int QueriesRun { get; private set; }

        public DateTime? StartedAt { get; private set; }

        public int Percent => ColumnsToProfile > 0 ? Math.Min(100, 100 * ColumnsProfiled / ColumnsToProfile) : 0;

        public void Init(int columnsToProfile = 0)
        {
            ColumnsToProfile = columnsToProfile;
            ColumnsProfiled = 0;
            QueriesRun = 0;
            StartedAt = DateTime.Now;
        }

        public void QueryRun()
        {
            QueriesRun++;
        }

        public void ColumnProfiled()
        {
            ColumnsProfiled++;
        }
    }
}
