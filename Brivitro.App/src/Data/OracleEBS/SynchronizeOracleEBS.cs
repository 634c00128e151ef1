/*
 * Specializes the Oracle synchronizer for EBS by taking its queries from
 * SynchronizeOracleEBSQueryCommands. The procedure, package and function definition queries are
 * each one UNION ALL of per-type queries, built only for the types the filter includes. Trigger
 * definitions are read as source lines and stitched into the Definition of the matching trigger
 * objects the caller has already gathered.
 */
using Brivitro.App.Data.Oracle;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.App.Enums;
using Brivitro.App.Tools;
using Brivitro.Import.Models;
using Brivitro.Import.QueryCommands;
using System;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;

namespace Brivitro.App.Data.OracleEBS
{
    class SynchronizeOracleEBS : SynchronizeOracle
    {
        private readonly SynchronizeOracleEBSQueryCommands commands;
        public override SynchronizeOracleEBSQueryCommands Commands => commands;

        private const string TYPE = "TYPE";
        private const string PACKAGE = "PACKAGE";
        private const string PACKAGEBODY = "PACKAGE BODY";
        private const string NAME = "NAME";
        private const string TABLENAME = "TABLE_NAME";
        private const string TABLESCHEMA = "TABLE_SCHEMA";
        private const string TEXT = "TEXT";
        private const string OWNER = "OWNER";

        public SynchronizeOracleEBS(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeOracleEBSQueryCommands(synchronizeParameters);
        }

        public override string GetDefinitionWithFormattingQuery(string schema, string name)
        {
            return commands.DefinitionsQuery(name);
        }
        public override void PrepareQueriesForGettingProcedureDefinitions()
        {
            var includedTypes = SynchronizeParameters.Filter.GetIncludedTypes(SynchronizeParameters.Type).ToList();
            // The trailing ORDER BY applies to the whole UNION ALL. It sorts by TYPE, NAME, OWNER
            // and then LINE, so each object's source lines arrive together and in order.
            procedureTypeDefinitionQuery = string.Join(Environment.NewLine + "UNION ALL" + Environment.NewLine,
                commands.GetQueriesForProceduresDefinitions(includedTypes)) + " ORDER BY TYPE, NAME, OWNER, LINE";
            packageTypeDefinitionQuery = string.Join(Environment.NewLine + "UNION ALL" + Environment.NewLine,
                commands.GetQueriesForPackagesDefinitions(includedTypes)) + " ORDER BY TYPE, NAME, OWNER, LINE";
            functionTypeDefinitionQuery = string.Join(Environment.NewLine + "UNION ALL" + Environment.NewLine,
                commands.GetQueriesForFunctionsDefinitions(includedTypes)) + " ORDER BY TYPE, NAME, OWNER, LINE";
        }

        protected override string PrepareQueriesForGettingTriggerDefinitions(bool isForSingleTrigger)
        {
            return commands.TriggersDefinitionsQuery();
        }

        /// <summary>
        /// Reads every trigger source line, one row per line, and concatenates the TEXT of
        /// consecutive rows that share NAME, TABLE_NAME and TABLE_SCHEMA. Rows for one trigger must
        /// arrive together: if a trigger's rows are split into two runs, the second run's text
        /// overwrites the Definition. When an exception occurs, it is passed to ExceptionHandler
        /// and false is returned, while definitions already assigned stay set.
        /// </summary>
        protected override bool GetDefinitionWithFormattingForAllTriggerObjects(
            ConcurrentBag<TriggerSynchronizationObject> synchronizationTriggers)
        {
            try
            {
                TriggerSynchronizationObject currentTriggerSynchronizationObject = null;
                var currentDefinition = new System.Text.StringBuilder();
                using (DbCommand command = CommandsWithTimeout.Oracle(commands.TriggersDefinitionsQuery(),
                    SynchronizeParameters.ImportDatabaseRow.Connection))
                {
                    using (DbDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // A change in any of the three key columns closes the current trigger.
                            // Its buffered text is stored, the buffer is cleared, and the next
                            // trigger is looked up.
                            if (currentTriggerSynchronizationObject == null ||
                                !currentTriggerSynchronizationObject.TriggerName.Equals(dr[NAME]) ||
                                !currentTriggerSynchronizationObject.TableName.Equals(dr[TABLENAME]) ||
                                !currentTriggerSynchronizationObject.TableSchema.Equals(dr[TABLESCHEMA]))
                            {
                                if (currentTriggerSynchronizationObject != null)
                                    currentTriggerSynchronizationObject.Definition = currentDefinition.ToString();
                                currentDefinition.Clear();

                                // If no gathered trigger matches, the current object becomes null.
                                // The condition above is then true on every following row, so the
                                // buffer is cleared each time and the lines of unmatched triggers
                                // are dropped.
                                currentTriggerSynchronizationObject = synchronizationTriggers.Where(x =>
                                    x.TriggerName.Equals(dr[NAME]) && x.TableName.Equals(dr[TABLENAME]) &&
                                    x.TableSchema.Equals(dr[TABLESCHEMA])).FirstOrDefault();
                            }

                            currentDefinition.Append(dr[TEXT].ToString());
                        }
                    }
                }

                // The last trigger has no following row to close it, so its text is stored here.
                if (currentTriggerSynchronizationObject != null)
                    currentTriggerSynchronizationObject.Definition = currentDefinition.ToString();
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return false;
            }

            return true;
        }
    }
}
