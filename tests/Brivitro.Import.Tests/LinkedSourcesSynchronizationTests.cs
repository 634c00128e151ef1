/*
 * One theory test for LinkedSourcesSynchronizer.FindSourceDatabase: a linked source's port, given
 * either inside the Server value as "host:port" or as a separate Port detail, must choose between
 * two databases that differ only by port. The repository is a DispatchProxy standing in for
 * IImportUnitOfWork; its LinkedSourcesOperations getter returns a second proxy of the same class
 * that hands back the database list. The synchronizer is created and called through reflection,
 * with the fake repository as its first constructor argument and nulls for the rest.
 */
using System.Collections.Generic;
using System.Reflection;
using Brivitro.Import.ImportRepositoryOperations;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Orchestration;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Xunit;

namespace Brivitro.Import.Tests
{
    /// <summary>
    /// An import's linked sources are matched to the databases documented in the repository.
    /// </summary>
    public class LinkedSourcesSynchronizationTests
    {
        /// <summary>The repository's part the matching reads: the databases of a name and host.</summary>
        public class Repository : DispatchProxy
        {
            /// <summary>
            /// The one list shared by the unit-of-work proxy and the operations proxy it hands out.
            /// </summary>
            public List<Databases> Databases { get; set; }

            protected override object Invoke(MethodInfo method, object[] args)
            {
                // The getter for LinkedSourcesOperations returns a new ILinkedSourcesOperations
                // proxy of this class carrying the same list.
                if (method.Name == "get_" + nameof(IImportUnitOfWork.LinkedSourcesOperations))
                {
                    var operations = Create<ILinkedSourcesOperations, Repository>();
                    ((Repository)(object)operations).Databases = Databases;
                    return operations;
                }
                // GetDatabases returns the whole list whatever its arguments, so choosing between
                // the databases is left to the synchronizer; every other member returns null.
                return method.Name == nameof(ILinkedSourcesOperations.GetDatabases) ? Databases : null;
            }
        }

        /// <summary>
        /// Both rows give port 5433: once inside Server, once as a separate Port with no port in
        /// Server.
        /// </summary>
        [Theory]
        [InlineData("db1:5433", null)]
        [InlineData("db1", "5433")]
        public void LinkedSourceWithAPort_FindsTheDatabaseOnThatPort(string server, string port)
        {
            // The two databases share name, host and type and differ only in port.
            var repository = DispatchProxy.Create<IImportUnitOfWork, Repository>();
            ((Repository)(object)repository).Databases = new List<Databases>
            {
                new() { DatabaseId = 3, Name = "shop", Host = "db1", Type = "POSTGRESQL", Port = 5432 },
                new() { DatabaseId = 4, Name = "shop", Host = "db1", Type = "POSTGRESQL", Port = 5433 }
            };
            // Connection details are property/value pairs; in the first case Port has a null
            // value.
            var linkedSource = new LinkedSourceRow
            {
                ConnectionDetails = new List<IConnectionDetailRow>
                {
                    new ConnectionDetailRowBase { Property = "Server", Value = server },
                    new ConnectionDetailRowBase { Property = "Database", Value = "shop" },
                    new ConnectionDetailRowBase { Property = "Port", Value = port }
                }
            };
            // The synchronizer the orchestrator makes for the import, on that repository.
            var synchronizer = System.Activator.CreateInstance(typeof(DatabaseSynchronizationOrchestrator).Assembly.GetType("Brivitro.Import.Orchestration.LinkedSourcesSynchronizer"),
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { repository, null, null, null }, null);

            // FindSourceDatabase returns the DatabaseId, here 4 for port 5433.
            Assert.Equal(4, synchronizer.GetType().GetMethod("FindSourceDatabase").Invoke(synchronizer, new object[] { linkedSource }));
        }
    }
}
