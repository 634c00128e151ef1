/*
 * Declares repository-level queries: versions, repository names and checks, per-repository
 * documentation and data, web portal connection flags, hosting and the user schema. Each member
 * takes either only an optional transaction or a repository name string followed by one.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Repository;

namespace Brivitro.Data.Base.Interfaces.Select.Repository
{
    public interface IRepositoryCommands
    {
        List<RepositoryDetailsObject> GetAllVersions(DbTransaction transaction = null);
        List<RepositoryDocumentationObject> GetRepositoryDocumentations(string repository, DbTransaction transaction = null);
        List<string> GetRepositories(DbTransaction transaction = null);
        List<RepositoryObject> CheckRepository(string repository, DbTransaction transaction = null);
        bool GetIsWebPortalConnected(DbTransaction transaction = null);
        /// <summary>
        /// Has exactly the same signature as GetIsWebPortalConnected and returns a bool as well.
        /// </summary>
        bool GetIsWebPortalConnectedLegacy(DbTransaction transaction = null);
        RepositoryData GetRepositoryData(string repository, DbTransaction transaction = null);
        bool IsServerOnAzure(DbTransaction transaction = null);
        string GetUserSchema(DbTransaction transaction = null);
    }
}
