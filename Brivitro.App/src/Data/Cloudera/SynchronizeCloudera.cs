/*
 * Reuses the Apache Atlas synchronization unchanged for Cloudera by passing its parameters
 * straight to the base class.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.ApacheAtlas;

namespace Brivitro.App.Data.Cloudera
{
    public class SynchronizeCloudera : SynchronizeApacheAtlas
    {
        public SynchronizeCloudera(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters) { }
    }
}
