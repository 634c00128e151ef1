/*
 * Contract for triggering the data-flow cache recalculation asynchronously.
 */
namespace Brivitro.MaterializedCacheRecalculator.CacheDataFlows;

public interface ICacheDataFlowsRecalculationService
{
    Task Recalculate();
}
