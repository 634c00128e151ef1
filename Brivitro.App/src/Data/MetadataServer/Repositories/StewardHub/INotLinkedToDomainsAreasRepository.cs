/*
 * Reports how objects relate to domains or areas of the class given by domainClass. One task
 * yields a count of linked objects, and the other yields grouped
 * ObjectsLinkedToDomainAreaSummaryRow rows for objects linked to no domain or area.
 */
using Brivitro.App.StewardHub.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface INotLinkedToDomainsAreasRepository : IRepository
    {
        System.Threading.Tasks.Task<int> GetLinkedToDomainsCounterAsync(string domainClass, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<List<ObjectsLinkedToDomainAreaSummaryRow>> GetNotLinkedToAnyDomainAreaCountGrouppedAsync(string domainClass, System.Threading.CancellationToken cancellationToken);
    }
}
