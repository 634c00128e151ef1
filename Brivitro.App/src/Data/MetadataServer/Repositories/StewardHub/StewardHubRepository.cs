/*
 * Groups the steward hub's suggestion and review repositories behind one object and reports when
 * suggestion data was last reloaded. Every sub-repository is built in the constructor on the hub's
 * own context, so they all read and track through that single context; the lookup and term ones
 * also receive the mapper. GetLastReloadDateAsync queries the suggestion tables directly instead
 * of going through the sub-repositories.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Threading;
using AutoMapper;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    using Repository = Brivitro.Data.DataAccess.LocalDatabase.Base.Repository;
    /// <summary>
    /// The alias selects the non-generic Repository base, which supplies the context handed to
    /// every sub-repository.
    /// </summary>
    public sealed class StewardHubRepository : Repository, IStewardHubRepository
    {
        /// <summary>
        /// Each property returns the instance held by its Lazy field, so callers get the same
        /// object on every access.
        /// </summary>
        private readonly Lazy<ILookupSuggestionsRepository> lookupsSuggestions;
        public ILookupSuggestionsRepository LookupSuggestions => lookupsSuggestions.Value;
        private readonly Lazy<ILookupsColumnsSuggestionsRepository> lookupsColumnsSuggestions;
        public ILookupsColumnsSuggestionsRepository LookupsColumnsSuggestions => lookupsColumnsSuggestions.Value;
        private readonly Lazy<ILookupsValuesSuggestionsRepository> lookupsValuesSuggestions;
        public ILookupsValuesSuggestionsRepository LookupsValuesSuggestions => lookupsValuesSuggestions.Value;
        private readonly Lazy<ITermSuggestionsRepository> termsSuggestions;
        public ITermSuggestionsRepository TermSuggestions => termsSuggestions.Value;

        private readonly Lazy<ILookupsTermsSuggestionsRepository> lookupsTermsSuggestions;
        public ILookupsTermsSuggestionsRepository LookupsTermsSuggestions => lookupsTermsSuggestions.Value;

        private readonly Lazy<INotLinkedToDomainsAreasRepository> notLinkedToDomainsAreas;
        public INotLinkedToDomainsAreasRepository NotLinkedToDomainsAreas => notLinkedToDomainsAreas.Value;

        private readonly Lazy<IPrimaryKeysRepository> primaryKeys;
        public IPrimaryKeysRepository PrimaryKeys => primaryKeys.Value;

        private readonly Lazy<INotAssignedToCFRepository> notAssignedToCF;
        public INotAssignedToCFRepository NotAssignedToCF => notAssignedToCF.Value;

        private readonly Lazy<IPrimaryKeySuggestionsRepository> primaryKeySuggestionsRepository;
        public IPrimaryKeySuggestionsRepository PrimaryKeySuggestionsRepository => primaryKeySuggestionsRepository.Value;

        /// <summary>
        /// All nine sub-repositories are created here, when the hub is built, and each receives
        /// this.context, so entities tracked by one are visible to the others and saved together
        /// with them.
        /// </summary>
        public StewardHubRepository(RepositoryDbContext context, IMapper mapper) : base(context)
        {
            this.lookupsSuggestions = new Lazy<ILookupSuggestionsRepository>(new LookupSuggestionsRepository(this.context, mapper));
            this.lookupsColumnsSuggestions = new Lazy<ILookupsColumnsSuggestionsRepository>(new LookupsColumnsSuggestionsRepository(this.context, mapper));
            this.lookupsValuesSuggestions = new Lazy<ILookupsValuesSuggestionsRepository>(new LookupsValuesSuggestionsRepository(this.context, mapper));
            this.termsSuggestions = new Lazy<ITermSuggestionsRepository>(new TermSuggestionsRepository(this.context, mapper));
            this.lookupsTermsSuggestions = new Lazy<ILookupsTermsSuggestionsRepository>(new LookupsTermsSuggestionsRepository(this.context, mapper));
            this.notLinkedToDomainsAreas = new Lazy<INotLinkedToDomainsAreasRepository>(new NotLinkedToDomainsAreasRepository(this.context));
            this.primaryKeys = new Lazy<IPrimaryKeysRepository>(new PrimaryKeysRepository(this.context));
            this.notAssignedToCF = new Lazy<INotAssignedToCFRepository>(new NotAssignedToCFRepository(this.context));
            this.primaryKeySuggestionsRepository = new Lazy<IPrimaryKeySuggestionsRepository>(new PrimaryKeySuggestionsRepository(this.context));
        }
        /// <summary>
        /// Merges CreationDate from nine suggestion and detail tables into one query and returns
        /// the latest; Union drops equal dates, which cannot change the maximum. For example, if
        /// the newest glossary-term row was created at 10:00 and the newest lookup-detail row at
        /// 11:30 the same day, the result is 11:30. Only the primary-key details table takes part,
        /// not SuggestionsPrimaryKeys itself.
        /// </summary>
        public async Task<DateTime?> GetLastReloadDateAsync(CancellationToken cancellationToken)
        {
            return await context.SuggestionsGlossaryTerms.Select(x => x.CreationDate)
                .Union(context.SuggestionsGlossaryTermsDetails.Select(x => x.CreationDate))
                .Union(context.SuggestionsLookups.Select(x => x.CreationDate))
                .Union(context.SuggestionsLookupsDetails.Select(x => x.CreationDate))
                .Union(context.SuggestionsLookupsColumnLinks.Select(x => x.CreationDate))
                .Union(context.SuggestionsLookupsColumnLinksDetails.Select(x => x.CreationDate))
                .Union(context.SuggestionsLookupsTermLinks.Select(x => x.CreationDate))
                .Union(context.SuggestionsLookupsTermLinksDetails.Select(x => x.CreationDate))
                .Union(context.SuggestionsPrimaryKeysDetails.Select(x => x.CreationDate))
                .MaxAsync();
        }


    }
}
