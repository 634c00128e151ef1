/*
 * Declares the keywords repository over ObjectKeywords. Its one extra member is an asynchronous
 * refresh that takes a cancellation token.
 */
using AutoMapper;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IKeywordsRepository : IRepository<ObjectKeywords>
    {
        Task RefreshKeywords(CancellationToken cancellationToken);
    }
}
