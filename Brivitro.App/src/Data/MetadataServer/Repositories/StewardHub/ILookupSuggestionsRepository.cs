/*
 * Declares the steward hub repository for lookup suggestions, built on ISuggestedObjectRepository
 * over SuggestionsLookups. Callers list suggestions, fetch columns for a lookup name, read a
 * counter and progress data, and trigger loading of lookup details.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.History.Services;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface ILookupSuggestionsRepository : ISuggestedObjectRepository<SuggestionsLookups>
    {
        Task<IList<LookupSuggestion>> GetLookupSuggestionsAsync(CancellationToken cancellationToken);
        Task<IList<ColumnForLinkingSuggestion>> GetColumnsByLookupNameAsync(string lookupName, CancellationToken cancellationToken);
        Task<int> GetSuggestedLookupsCounterAsync(CancellationToken cancellationToken);
        /// <summary>
        /// This is the only member here without a CancellationToken, so a caller cannot cancel it
        /// once started.
        /// </summary>
        Task<IList<int>> GetLookupSuggestionsProgressDataAsync();
        Task LoadLookupDetailsSuggestionsAsync(CancellationToken cancellationToken);
    }
}
