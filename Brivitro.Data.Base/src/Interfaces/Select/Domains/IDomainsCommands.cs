/*
 * Declares menu and link queries over domains: one synchronous method and three Task-returning
 * ones, the last two of which take a CancellationToken before the optional transaction.
 */
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Base.Interfaces.Select.Domains
{
    public interface IDomainsCommands
    {
        List<LinkedObject> GetAllDomainsLinksForMenu(int? domainId, DbTransaction transaction = null);
        Task<List<LinkedObject>> GetAllDomainsLinksForMenuAsync(int? domainId, DbTransaction transaction = null);
        Task<List<ObjectWithLinkForDomainArea>> GetDomainLinksByIdAsync(int domainId, CancellationToken cancellationToken, DbTransaction transaction = null);
        /// <summary>
        /// maxResultsCount is nullable and types is any string sequence. This lets the caller
        /// choose whether to cap the returned rows and which types to send with the filter text.
        /// </summary>
        Task<List<ObjectWithLinkForDomainArea>> GetObjectsWithDataLinksAsync(int domainId, string filter, IEnumerable<string> types, int? maxResultsCount, CancellationToken cancellationToken, DbTransaction transaction = null);
    }
}
