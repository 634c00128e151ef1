/*
 * Reads the last suggestion reload date and reloads all five suggestion kinds at once. Each load
 * gets its own unit of work from the concurrent factory. All five tasks are started before any of
 * them is awaited, and Task.WhenAll waits for them together.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.StewardHub.Services;

public class StewardHubReloadService : IStewardHubReloadService
{
    private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;

    public StewardHubReloadService(IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory)
    {
        this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
    }

    public async Task<DateTime?> GetLastReloadDateAsync(CancellationToken cancellationToken)
    {
        using var unitOfWork = concurrentUnitOfWorkFactory.Create();
        // The unit of work is disposed only after the awaited read returns, because the using
        // declaration lasts until the method ends.
        return await unitOfWork.Value.StewardHub.GetLastReloadDateAsync(cancellationToken);
    }

    public async Task ReloadAllSuggestionsAsync(CancellationToken cancellationToken)
    {
        // These using declarations keep all five units of work alive until WhenAll has finished,
        // so none is disposed while its load is still running.
        using var unitOfWork1 = concurrentUnitOfWorkFactory.Create();
        var t1 = unitOfWork1.Value.StewardHub.TermSuggestions.LoadGlossaryTermSuggestionsAsync(cancellationToken);

        using var unitOfWork2 = concurrentUnitOfWorkFactory.Create();
        var t2 = unitOfWork2.Value.StewardHub.LookupSuggestions.LoadLookupDetailsSuggestionsAsync(cancellationToken);

        using var unitOfWork3 = concurrentUnitOfWorkFactory.Create();
        var t3 = unitOfWork3.Value.StewardHub.LookupsColumnsSuggestions.LoadLookupsColumnLinksSuggestionsAsync(cancellationToken);

        using var unitOfWork4 = concurrentUnitOfWorkFactory.Create();
        var t4 = unitOfWork4.Value.StewardHub.LookupsTermsSuggestions.LoadLookupsTermLinkDetailsSuggestionsAsync(cancellationToken);

        using var unitOfWork5 = concurrentUnitOfWorkFactory.Create();
        // This load's task is stored and awaited with the others, so its completion and errors are
        // observed by WhenAll.
        var t5 = unitOfWork5.Value.StewardHub.PrimaryKeySuggestionsRepository.LoadPrimaryDetailsSuggestionsAsync(cancellationToken);

        // Awaiting WhenAll rethrows the first failure only after every load has ended; the same
        // cancellation token reaches each load.
        await Task.WhenAll(t1, t2, t3, t4, t5);
    }
}
