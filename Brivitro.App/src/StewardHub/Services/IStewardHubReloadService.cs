/*
 * Contract reading the last reload time, which may be null, and reloading all suggestions, both
 * asynchronous and cancellable.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Services;

public interface IStewardHubReloadService
{
    Task<DateTime?> GetLastReloadDateAsync(CancellationToken cancellationToken);
    Task ReloadAllSuggestionsAsync(CancellationToken cancellationToken);
}
