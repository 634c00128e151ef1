/*
 * Loads the menu tree's areas and searches the in-memory menu collections. GetMenuAreas opens a
 * unit of work, fetches all menu areas and builds an indexed dictionary from each area's Id and
 * DomainId. SearchAsync yields matches lazily in a fixed order: databases, glossaries, domains,
 * areas, nested objects, then terms. It checks for cancellation as it goes and pauses briefly
 * before each match.
 */
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers;
using Brivitro.App.MenuTree.Collections;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.MenuTree.Controllers
{
    public partial class NavigationDataLayerController : INavigationDataLayerController
    {
        internal async static Task<IndexedDictionary<int, AreaForMenuObject, int>> GetMenuAreas()
        {
            // The fetch and the dictionary build both finish inside the using block, so the
            // dictionary is complete before the unit of work is disposed.
            using (var unitOfWork = StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                return (await unitOfWork.Value.Area.GetAllAreasForMenuAsync()).ToIndexedDictionary(key => key.Id, idx => idx.DomainId);
            }
        }

        public async IAsyncEnumerable<IBaseMenuObject> SearchAsync(string searchString, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            foreach (var menuDatabase in allMenuDatabases.Values)
            {
                // Cancellation is checked once per entry, so a cancelled search stops before the
                // next entry is tested.
                cancellationToken.ThrowIfCancellationRequested();

                if (menuDatabase.MatchesSearch(searchString))
                {
                    // Each match waits 10 ms before it is yielded, so results reach the consumer
                    // spaced out; for example, five matches take at least 50 ms.
                    await Task.Delay(10);
                    yield return menuDatabase;
                }
            }
            foreach (var menuGlossary in allMenuGlossaries.Values)
            {
                cancellationToken.ThrowIfCancellationRequested();

                if (menuGlossary.MatchesSearch(searchString))
                {
                    await Task.Delay(10);
                    yield return menuGlossary;
                }
            }
            foreach (var menuDomain in allMenuDomains.Values)
            {
                cancellationToken.ThrowIfCancellationRequested();

                if (menuDomain.MatchesSearch(searchString))
                {
                    await Task.Delay(10);
                    yield return menuDomain;
                }
            }
            foreach (var menuArea in allMenuAreas.Values)
            {
                cancellationToken.ThrowIfCancellationRequested();

                if (menuArea.MatchesSearch(searchString))
                {
                    await Task.Delay(10);
                    yield return menuArea;
                }
            }
            foreach (var menuObject in allMenuObjects.Values)
            {
                // Cancellation is checked here only once per outer entry, so all inner objects of
                // the current entry are tested without a further check.
                cancellationToken.ThrowIfCancellationRequested();

                foreach (var menuObjectObject in menuObject.Values)
                {
                    if (menuObjectObject.MatchesSearch(searchString))
                    {
                        await Task.Delay(10);
                        yield return menuObjectObject;
                    }
                }
            }
            foreach (var menuTerm in allMenuTerms.Values)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The cast binds the call to the MatchesSearch that ObjectForMenuObject exposes
                // for each term.
                if (((ObjectForMenuObject)menuTerm).MatchesSearch(searchString))
                {
                    await Task.Delay(10);
                    yield return menuTerm;
                }
            }
        }
    }
}
