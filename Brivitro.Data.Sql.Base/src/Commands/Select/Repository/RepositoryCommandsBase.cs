/*
 * Serves read-only repository queries over any DbConnection type that has a parameterless
 * constructor. Each method asks the inherited GetCommand for a command, passing its own reflected
 * MethodBase and an optional transaction, then adds named parameters and reads the result through
 * extension methods. Results come back as mapped object lists, a single object, one column of
 * strings, a scalar or a boolean. GetIsPortalUrlFilled is the only method that builds on another
 * one: it reuses GetWebPortalUrl.
 */
using Brivitro.Data.Base.Interfaces.Select.Repository;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Repository;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.Repository
{
    public class RepositoryCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IRepositoryCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The base receives the configuration and the fixed label "Select.Repository". No other
        /// state is set here.
        /// </summary>
        public RepositoryCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Repository")
        { }

        public List<RepositoryDetailsObject> GetAllVersions(DbTransaction transaction = null)
        {
            // GetCommand receives the reflected MethodBase of the method that is running, so
            // renaming a method changes what it is given. The transaction, null by default, is
            // passed along unchanged.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForObjects<RepositoryDetailsObject>();
        }

        public List<RepositoryDocumentationObject> GetRepositoryDocumentations(string repository, DbTransaction transaction = null)
        {
            // Unlike the other parameterised queries in this class, this one adds the repository
            // name with AddCustomParameter rather than AddParameter.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("repository", repository)
                .ExecuteForObjects<RepositoryDocumentationObject>();
        }

        public RepositoryData GetRepositoryData(string repository, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("repository", repository)
                .ExecuteForObject<RepositoryData>();
        }

        public List<string> GetRepositories(DbTransaction transaction = null)
        {
            // Only the "name" column of each row is read, which gives one string per row.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForValues<string>("name");
        }

        public List<RepositoryObject> CheckRepository(string repository, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("repository", repository)
                .ExecuteForObjects<RepositoryObject>();
        }

        public bool GetIsWebPortalConnected(DbTransaction transaction = null)
        {
            // GetValueOrDefault turns a null scalar into false, so callers cannot tell a missing
            // value from a false one.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteScalarManaged<bool?>().GetValueOrDefault();
        }

        public string GetWebPortalUrl(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteScalarManaged<string>();
        }

        public bool GetIsPortalUrlFilled(DbTransaction transaction = null)
        {
            // Runs the GetWebPortalUrl query and treats null, empty or whitespace-only text as
            // false. For example, "  " gives false, and any non-blank URL gives true.
            return !string.IsNullOrWhiteSpace(GetWebPortalUrl(transaction));
        }

        public bool GetIsWebPortalConnectedLegacy(DbTransaction transaction = null)
        {
            // This has the same shape as GetIsWebPortalConnected, but it passes its own
            // MethodBase, so GetCommand receives a different method.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteScalarManaged<bool?>().GetValueOrDefault();
        }

        public bool IsServerOnAzure(DbTransaction transaction = null)
        {
            // The boolean is read by name from the "is_server_on_azure" column.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForBoolean("is_server_on_azure");
        }

        public bool IsContainedDatabase(DbTransaction transaction = null)
        {
            // The boolean is read by name from the "is_contained_db" column.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteForBoolean("is_contained_db");
        }

        public string GetUserSchema(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .ExecuteScalarManaged<string>();
        }
    }
}
