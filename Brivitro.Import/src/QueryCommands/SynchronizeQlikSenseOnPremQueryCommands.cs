/*
 * Gives the on-premises QlikSense import the same query set as the QlikSense commands, and adds no
 * overrides of its own.
 */
using Brivitro.Import.Interfaces;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeQlikSenseOnPremQueryCommands : SynchronizeQlikSenseQueryCommands
    {
        public SynchronizeQlikSenseOnPremQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
    }
}
