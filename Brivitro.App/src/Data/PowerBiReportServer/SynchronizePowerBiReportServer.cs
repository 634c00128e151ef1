/*
 * Power BI Report Server sync reuses the inherited SSRS logic, only passing its parameters to the
 * base constructor.
 */
using Brivitro.App.Classes.Synchronize;

namespace Brivitro.App.Data.PowerBiReportServer
{
    internal class SynchronizePowerBiReportServer : Data.SSRS.SynchronizeSSRS
    {
        public SynchronizePowerBiReportServer(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
    }
}
