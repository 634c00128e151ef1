/*
 * Supplies the import query texts for a database synchronization whose queries come from a custom
 * connector definition instead of being built in. Each query method filters one lazily loaded list
 * of CustomConnectorQuery entries by the Import query type, a query name and, for object lists, an
 * object type. That list is read from the import row held by the SynchronizeDatabaseQuery passed
 * to the constructor. Table and procedure restrictions are taken from that same object's Commands.
 * The count queries return a single empty text instead of reading the definition.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.CustomConnectors;
using Brivitro.Shared.Enums;
using Brivitro.Import.Tools;
using Brivitro.Import.DatabaseProvider;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Helpers.CustomConnectors;
using static Brivitro.App.StaticData;
using Brivitro.Model.Enums;

namespace Brivitro.App.Data.CustomConnector
{
    /// <summary>
    /// Only the query texts come from the connector definition; restrictions and parameters come
    /// from the wrapped synchronization and the base class.
    /// </summary>
    internal class SynchronizeCustomConnectorQueryCommands : SynchronizeDatabaseQueryCommands
    {
        /// <summary>
        /// Its SynchronizeParameters row chooses the connector source, and its Commands supply the
        /// restrictions forwarded below.
        /// </summary>
        private readonly SynchronizeDatabaseQuery synchronizeDatabase;

        /// <summary>
        /// Null means not loaded yet. Because a row with neither a path nor an id leaves it null,
        /// each later access repeats the source check.
        /// </summary>
        private List<CustomConnectorQuery> customConnectorQueries;
        /// <summary>
        /// Loaded once on first access and cached. A file path wins over a stored id; with neither
        /// set this stays null and every query lookup below throws.
        /// </summary>
        public List<CustomConnectorQuery> CustomConnectorQueries
        {
            get
            {
                // The null test is also the cache test, so the lookup below runs once when a
                // source yields a list.
                if (customConnectorQueries == null)
                {
                    string customConnectorFilePath = synchronizeDatabase.SynchronizeParameters.ImportDatabaseRow.CustomConnectorFilePath;
                    int? customConnectorId = synchronizeDatabase.SynchronizeParameters.ImportDatabaseRow.CustomConnectorId;

                    if (customConnectorFilePath != null)
                    {
                        // LoadCustomConnectorFile reads the file at the path, and its result is
                        // parsed into the query entries.
                        customConnectorQueries = CustomConnectorFileHelper.LoadQueriesFromXmlFile(CustomConnectorFileHelper.LoadCustomConnectorFile(customConnectorFilePath));
                        // Clearing the id ties the import to the file-based definition, so a
                        // stored connector with a stale id is not used too.
                        synchronizeDatabase.SynchronizeParameters.ImportDatabaseRow.CustomConnectorId = null;
                    }
                    else if (customConnectorId.HasValue)
                    {
                        // Loads the connector stored in the repository by id and reads its
                        // document as built-in storage.
                        var customConnectorFromDb = UnitOfWork.CustomConnector.GetCustomConnectorById(customConnectorId.Value);
                        // The stored document is wrapped as a CustomConnector model, and its
                        // Document is then parsed by the same XML loader as the file branch.
                        var customConnector =
                            new Model.Data.CustomConnectors.CustomConnector(customConnectorFromDb.Document, customConnectorId.Value,
                                CustomConnectorStorageTypeEnum.CustomConnectorStorageType.BuiltInStorage);

                        customConnectorQueries = CustomConnectorFileHelper.LoadQueriesFromXmlFile(customConnector.Document);
                    }
                }

                return customConnectorQueries;
            }
        }

        /// <summary>
        /// Forwarding these keeps the custom connector under the same table filters as the wrapped
        /// synchronization's own commands.
        /// </summary>
        public override Restrictions RestrictionsForTables => synchronizeDatabase.Commands.RestrictionsForTables;

        public override Restrictions RestrictionsForProcedures => synchronizeDatabase.Commands.RestrictionsForProcedures;

        #region Constructors

        /// <summary>
        /// The base class gets synchronizeParameters, but the query list is loaded from
        /// synchronizeDatabase.SynchronizeParameters.
        /// </summary>
        public SynchronizeCustomConnectorQueryCommands(ISynchronizeParameters synchronizeParameters,
            SynchronizeDatabaseQuery synchronizeDatabase) : base(synchronizeParameters)
        {
            this.synchronizeDatabase = synchronizeDatabase;
        }
        #endregion

        #region queries
        /// <summary>
        /// Returns every query text matching type and name, in definition order, so one definition
        /// may hold several queries for one step. A null object type matches any object type; an
        /// empty result means the step has no query.
        /// </summary>
        private IEnumerable<string> GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType queryType,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName queryName,
                SharedObjectTypeEnum.ObjectType? objectType = null)
        {
            // The list property is read when this method is called, while the Where filter runs
            // again each time the result is enumerated. For example, GetTablesQuery keeps only
            // entries with type Import, name GetObjects and object type Table. ColumnsQuery passes
            // no object type, so a GetColumns entry of any object type matches.
            return CustomConnectorQueries.Where(x => x.QueryType == queryType && x.QueryName == queryName
            && (objectType == null || x.ObjectType == objectType)).Select(x => x.Query);
        }

        /// <summary>
        /// Column queries are every Import entry named GetColumns.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetColumns);
        }

        /// <summary>
        /// A single empty text stands in for each count query, since CountObjects never runs them.
        /// </summary>
        public override IEnumerable<string> CountFunctionsQuery()
        {
            // The yield return makes this an iterator that yields exactly one element, the empty
            // string.
            yield return string.Empty;
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> CountTablesQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return string.Empty;
        }

        /// <summary>
        /// Dependency queries are every Import entry named GetDependencies, with any object type.
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetDependencies);
        }

        /// <summary>
        /// The four object-list methods differ only in object type, so an entry marked Procedure
        /// never appears among the function queries.
        /// </summary>
        public override IEnumerable<string> GetFunctionsQuery()
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetObjects, SharedObjectTypeEnum.ObjectType.Function);
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetObjects, SharedObjectTypeEnum.ObjectType.Procedure);
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetObjects, SharedObjectTypeEnum.ObjectType.Table);
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetObjects, SharedObjectTypeEnum.ObjectType.View);
        }

        /// <summary>
        /// Parameter queries are Import entries named GetParameters, with any object type.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetParameters);
        }

        /// <summary>
        /// Relation queries are Import entries named GetRelations. An empty sequence is returned
        /// when the definition has none.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetRelations);
        }

        /// <summary>
        /// Trigger queries are Import entries named GetTriggers, in definition order.
        /// </summary>
        public override IEnumerable<string> TriggersQuery()
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetTriggers);
        }

        /// <summary>
        /// Unique constraints are read from entries named GetUniqueKeys, a name that differs from
        /// this method's name.
        /// </summary>
        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            return GetCustomQueryByQueryType(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Import,
                CustomConnectorQueryNameEnum.CustomConnectorQueryName.GetUniqueKeys);
        }
        #endregion
    }
}
