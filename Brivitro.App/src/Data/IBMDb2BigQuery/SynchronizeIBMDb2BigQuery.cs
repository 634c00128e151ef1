/*
 * Overrides nothing. It forwards its parameters to the DB2 synchronizer and takes all behavior
 * from that base class.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.DB2;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.IBMDb2BigQuery
{
    internal class SynchronizeIBMDb2BigQuery : SynchronizeDb2
    {
        public SynchronizeIBMDb2BigQuery(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
        }
    }
}
