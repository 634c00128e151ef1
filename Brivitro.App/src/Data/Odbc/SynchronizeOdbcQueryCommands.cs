/*
 * Produces the metadata queries used to synchronize an ODBC source. The query texts come from a
 * driver definition that is looked up by the synchronize service name. Each query text is treated
 * as a Razor template and rendered with the synchronize parameters as its model. The compiled
 * template is cached under an MD5 hash of the template text. Every override yields exactly one
 * rendered string.
 */
using RazorEngine;
using RazorEngine.Configuration;
using RazorEngine.Templating;
using Brivitro.App.Drivers.ODBC;
using Brivitro.App.Drivers.ODBC.Repositories;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Brivitro.App.Data.Odbc
{
    class SynchronizeOdbcQueryCommands : SynchronizeDatabaseQueryCommands
    {
        /// <summary>
        /// Set once in the constructor and then only read, so every query method draws from the
        /// same driver definition.
        /// </summary>
        protected Drivers.ODBC.ValueObjects.Driver driver;
        public SynchronizeOdbcQueryCommands(ISynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
            this.driver = this.LoadDriver();
        }

        /// <summary>
        /// The service name is the lookup key. When the local repository has no entry for it, an
        /// empty driver is used instead of throwing.
        /// </summary>
        private Drivers.ODBC.ValueObjects.Driver LoadDriver()
        {
            var driverName = this.SynchronizeParameters.ServiceName;
            var repository = Factory.GetLocalRepository();
            if (repository.Has(driverName))
                return repository.Load(driverName);
            return Factory.MakeEmptyDriver();
        }

        /// <summary>
        /// Each byte is written as two uppercase hex digits, so the 16-byte digest becomes a
        /// 32-character key.
        /// </summary>
        private string GetMd5Hash(string input)
        {
            MD5 md5Hasher = MD5.Create();

            byte[] data = md5Hasher.ComputeHash(Encoding.ASCII.GetBytes(input));

            StringBuilder sBuilder = new StringBuilder();
            foreach (var item in data)
                sBuilder.Append(item.ToString("X2"));
            return sBuilder.ToString();
        }

        /// <summary>
        /// Null is turned into an empty string so that hashing and compiling both get a string.
        /// RunCompile compiles a template the first time its key appears and reuses the cached
        /// result when the same text comes again.
        /// </summary>
        private string Template(string query)
        {
            query ??= string.Empty;
            return Engine.Razor.RunCompile(query, GetMd5Hash(query), null, SynchronizeParameters);
        }

        /// <summary>
        /// This is an iterator, so the template is rendered only when the caller enumerates the
        /// result, not when the method is called.
        /// </summary>
        public override IEnumerable<string> CountTablesQuery()
        {
            yield return Template(this.driver.Queries.CountTablesQuery);
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return Template(this.driver.Queries.CountViewsQuery);
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return Template(this.driver.Queries.CountProceduresQuery);
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return Template(this.driver.Queries.CountFunctionsQuery);
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            yield return Template(this.driver.Queries.GetTablesQuery);
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            yield return Template(this.driver.Queries.GetViewsQuery);
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            yield return Template(this.driver.Queries.GetProceduresQuery);
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return Template(this.driver.Queries.GetFunctionsQuery);
        }

        public override IEnumerable<string> RelationsQuery()
        {
            yield return Template(this.driver.Queries.RelationsQuery);
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            yield return Template(this.driver.Queries.ColumnsQuery);
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield return Template(this.driver.Queries.TriggersQuery);
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            yield return Template(this.driver.Queries.UniqueConstraintsQuery);
        }

        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            yield return Template(this.driver.Queries.ParametersQuery);
        }

        /// <summary>
        /// A driver without this query still yields one item: its null text is rendered as an empty
        /// string.
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            yield return Template(this.driver.Queries.DependenciesQuery);
        }
    }
}
