using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.Model.Helpers
{
    /// <summary>
    /// Lookups the lineage builders of several sources share: which documented databases a
    /// connection points to, and which documented table a schema and name point to.
    /// </summary>
    public static class DataFlowHelpersShared
    {
        /// <summary>
        /// Ids of the documented databases on the connection's host: first those whose name is the
        /// connection's database, then those documented for the host as a whole (without a
        /// database name). Host and names are compared without regard to case; no host gives no
        /// ids.
        /// </summary>
        public static List<int> GetDocumentationsIds(List<DocumentationObject> databasesList, ConnectionDetails connectionDetails)
        {
            var host = connectionDetails?.Host?.Trim();
            if (databasesList == null || string.IsNullOrEmpty(host))
            {
                return new List<int>();
            }

            var onHost = databasesList
                .Where(database => string.Equals(database.Host?.Trim(), host, StringComparison.OrdinalIgnoreCase))
                .ToList();

            var byDatabase = string.IsNullOrEmpty(connectionDetails.DatabaseName)
                ? Enumerable.Empty<DocumentationObject>()
                : onHost.Where(database => string.Equals(database.Name, connectionDetails.DatabaseName, StringComparison.OrdinalIgnoreCase));
            var byHostOnly = onHost.Where(database => string.IsNullOrEmpty(database.Name));

            return byDatabase.Concat(byHostOnly).Select(database => database.DatabaseId).Distinct().ToList();
        }

        /// <summary>
        /// Matches a documented table by name and, when a schema is given, by schema, without
        /// regard to case.
        /// </summary>
        public static Func<TableObject, bool> ConnectionPredicate(string schema, string name)
        {
            return table => table != null
                && string.Equals(table.Name, name, StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(schema) || string.Equals(table.Schema, schema, StringComparison.OrdinalIgnoreCase));
        }
    }
}
