/*
 * Contract returning an ISuggestedObjectRepository chosen by a suggestion-type string.
 */
using Brivitro.App.Data.MetadataServer.Repositories.StewardHub;

namespace Brivitro.App.StewardHub.Services;

public interface ISuggestedObjectRepositoryProvider
{
    ISuggestedObjectRepository GetRepository(string suggestionType);
}
