/*
 * Counts objects against a custom field named by fieldName. It returns how many are not assigned,
 * a grouped summary of assigned ones as ObjectsAssignedToCFSummaryRow rows, and a count of all
 * objects except CF visibility. Every query is asynchronous and cancellable.
 */
using Brivitro.App.StewardHub.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    public interface INotAssignedToCFRepository : IRepository
    {
        System.Threading.Tasks.Task<int> GetNotAssignedToCFCounterAsync(string fieldName, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<List<ObjectsAssignedToCFSummaryRow>> GetAssignedToCFCountGrouppedAsync(string fieldName, System.Threading.CancellationToken cancellationToken);
        Task<int> CountAllObjectsExceptCFVisibilityAsync(string fieldName, System.Threading.CancellationToken cancellationToken);
    }
}
