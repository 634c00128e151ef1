/*
 * Keeps the history of schema imports and builds reports from it. Each import is stored as a
 * schema-update row, with step rows under it and recorded object changes. The four report methods
 * pick a scope: a documentation, an area, a domain or one object. Each fetches that scope's change
 * rows and import rows through the shared select commands and passes both lists to CreateReport,
 * which merges them into one ordered list of display rows. During an import, a caller creates the
 * update row, then adds and completes step rows, then sets the end time and object changes;
 * UpdateComments writes user comments back to the table each row came from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Enums;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.SchemaImportsAndChanges.Model;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Model.Data.SchemaImportsAndChanges;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using static Brivitro.Import.Interfaces.ImportProgressTaskEnum;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// Declares no fields of its own; every read and write goes through the static Commands, not
    /// through the EF context.
    /// </summary>
    public sealed class SchemaImportsAndChangesDB : Repository<SchemaUpdates>, ISchemaImportsAndChangesDB
    {
        /// <summary>
        /// The context is only handed to the base repository.
        /// </summary>
        public SchemaImportsAndChangesDB(RepositoryDbContext context) : base(context) { }

        #region reports

        /// <summary>
        /// Scope is a whole documentation, so only documentationId and importsId narrow the change
        /// query. includeNestedAreas goes to the change query only, because the documentation
        /// import query takes no such flag.
        /// </summary>
        public List<SchemaImportsAndChangesObjectModel> GetDocumentationReport(int? documentationId, bool showSchema, bool showAllImports, string importsId, bool includeNestedAreas)
        {
            return CreateReport(Commands.Select.SchemaImportsAndChanges.GetImportChanges(documentationId, null, null, null, null, null, importsId, null, includeNestedAreas),
                Commands.Select.SchemaImportsAndChanges.GetDocumentationImports(documentationId),
                showAllImports, importsId, showSchema);
        }

        /// <summary>
        /// Both queries get areaId and includeNestedAreas, so the change rows and the import rows
        /// cover the same set of areas.
        /// </summary>
        public List<SchemaImportsAndChangesObjectModel> GetAreaReport(int? areaId, bool showSchema, bool showAllImports, string importsId, bool includeNestedAreas)
        {
            return CreateReport(Commands.Select.SchemaImportsAndChanges.GetImportChanges(null, areaId, null, null, null, null, importsId, null, includeNestedAreas),
                Commands.Select.SchemaImportsAndChanges.GetAreaImports(areaId, includeNestedAreas),
                showAllImports, importsId, showSchema);
        }

        /// <summary>
        /// The domain id is the eighth argument of GetImportChanges, not the first, and both
        /// queries receive the same nested-area flag.
        /// </summary>
        public List<SchemaImportsAndChangesObjectModel> GetDomainReport(int? domainId, bool showSchema, bool showAllImports, string importsId, bool includeNestedAreas)
        {
            return CreateReport(Commands.Select.SchemaImportsAndChanges.GetImportChanges(null, null, null, null, null, null, importsId, domainId, includeNestedAreas),
                Commands.Select.SchemaImportsAndChanges.GetDomainImports(domainId, includeNestedAreas),
                showAllImports, importsId, showSchema);
        }

        public List<SchemaImportsAndChangesObjectModel> GetObjectReport(int? documentationId, bool showSchema, string schema, string name, string externalId, SharedObjectTypeEnum.ObjectType? objectType, bool showAllImports, string importsId, bool includeNestedAreas)
        {
            // With no object type, type stays null and is passed to both queries as it is.
            string type = objectType == null ? null : SharedObjectTypeEnum.TypeToString(objectType.Value);
            // Objects with an external id are found by it; the others by schema and name.
            if (!string.IsNullOrWhiteSpace(externalId))
            {
                // On this path schema and name are not passed at all; only documentation, type and
                // external id identify the object.
                return CreateReport(Commands.Select.SchemaImportsAndChanges.GetImportChangesOnExternalId(documentationId, null, type, null, externalId, importsId, null, includeNestedAreas),
                    Commands.Select.SchemaImportsAndChanges.GetObjectImportsOnExternalId(documentationId, type, null, externalId),
                    showAllImports, importsId, showSchema);
            }

            // Type, schema and name go to both queries, so the change rows and the import rows
            // describe the same object.
            return CreateReport(Commands.Select.SchemaImportsAndChanges.GetImportChanges(documentationId, null, type, null, schema, name, importsId, null, includeNestedAreas),
                Commands.Select.SchemaImportsAndChanges.GetObjectImports(documentationId, type, null, schema, name),
                showAllImports, importsId, showSchema);
        }

        /// <summary>
        /// The changes as report rows, each import with its own row before its changes; imports
        /// that changed nothing are listed only with showAllImports.
        /// </summary>
        private static List<SchemaImportsAndChangesObjectModel> CreateReport(List<SchemaImportsAndChangesObject> changes,
            List<SchemaImportsAndChangesImportObject> imports, bool showAllImports, string importsId, bool showSchema)
        {
            // importsId, when given, is the comma separated list of the imports asked for.
            HashSet<int> selectedImports = string.IsNullOrWhiteSpace(importsId)
                ? null
                : importsId.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                    .Select(x => int.TryParse(x, out int id) ? id : (int?)null)
                    .Where(x => x != null)
                    .Select(x => x.Value)
                    .ToHashSet();
            // Each change becomes one row. showSchema goes to the constructor here, while import
            // rows get it through the ShowSchema property below.
            List<SchemaImportsAndChangesObjectModel> result = changes
                .Select(change => new SchemaImportsAndChangesObjectModel(change, showSchema))
                .ToList();
            // Update ids with at least one change, used to hide empty imports. Change rows are not
            // filtered by selectedImports here, because the callers already passed importsId to
            // the change query.
            HashSet<int> changedUpdates = result.Select(x => x.UpdateId).ToHashSet();

            // A null selectedImports keeps every import. An importsId of "3, x, 5" gives {3, 5},
            // while one with no valid number gives an empty set and so no import rows. Rows sort
            // by update id, newest first. Within one update the import row comes first, because
            // false sorts before true in ThenBy. For example, updates 7 and 5 give: import 7,
            // changes of 7, import 5, changes of 5.
            return imports.Where(import => selectedImports == null || selectedImports.Contains(import.UpdateId))
                .Where(import => showAllImports || changedUpdates.Contains(import.UpdateId))
                .Select(import => new SchemaImportsAndChangesObjectModel(import) { ShowSchema = showSchema })
                .Concat(result)
                .OrderByDescending(x => x.UpdateId)
                .ThenBy(x => x.RowType != SchemaImportsAndChangesObjectModel.SCHEMA_UPDATE_ROW_TYPE)
                .ToList();
        }

        #endregion reports

        #region manipulation

        /// <summary>
        /// Writes the row that opens an import. Connection details come from databaseRow, versions
        /// from App.StaticData and the login from LoginStrategy. The guid and the execution id are
        /// stored as text, and the execution id is null when not given. Returns the new update id,
        /// or -1 when nothing was stored or an error was shown to owner.
        /// </summary>
        public int InsertSchemaUpdateRow(DatabaseRow databaseRow, ImportTypeEnum.ImportType importType, ApplicationNameEnum.ApplicationName applicationName, Guid importGuid, long? executionId = null, SchemaUpdateTypeEnum.SchemaUpdateType updateType = SchemaUpdateTypeEnum.SchemaUpdateType.Edit, Form owner = null)
        {
            try
            {
                SchemaUpdate schemaUpdate = new SchemaUpdate()
                {
                    DatabaseId = databaseRow.Id,
                    Type = SchemaUpdateTypeEnum.TypeToString(updateType),
                    ImportType = ImportTypeEnum.TypeToString(importType),
                    ApplicationName = ApplicationNameEnum.TypeToString(applicationName),
                    ApplicationVersion = App.StaticData.ProductVersion,
                    ParserVersion = App.StaticData.SqlParserVersion,
                    RepositoryLogin = LoginStrategy.GetUserName(),
                    ConnectionHost = databaseRow.Host,
                    ConnectionPort = databaseRow.Port,
                    ConnectionDatabaseName = databaseRow.Name,
                    ConnectionDatabaseType = SharedDatabaseTypeEnum.TypeToString(databaseRow.Type),
                    ConnectionDBMSVersion = databaseRow.DbmsVersion,
                    ConnectionServiceName = databaseRow.ServiceName,
                    ConnectionUser = databaseRow.User,
                    ImportGuid = importGuid.ToString(),
                    ExecutionId = executionId?.ToString()
                };
                // -1 tells the caller that no update row was written.
                return Commands.Manipulation.SchemaImportsAndChanges.InsertSchemaUpdate(schemaUpdate) ?? -1;
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so a caller sees only the -1.
                GeneralExceptionHandling.Handle(ex, "Error while saving the schema update:", owner);
                return -1;
            }
        }

        /// <summary>
        /// Adds a step under updateId that always starts as InProgress, and returns its id or -1.
        /// That id is later passed to UpdateSchemaUpdateStepRow to set the final status.
        /// </summary>
        public int InsertSchemaUpdateStepRow(ImportProgressTask task, int updateId, Form owner = null)
        {
            try
            {
                return Commands.Manipulation.SchemaImportsAndChanges.InsertSchemaUpdateStep(updateId, TaskToString(task),
                    ImportProgressStatusEnum.StatusToString(ImportProgressStatusEnum.ImportProgressStatus.InProgress)) ?? -1;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while saving the import step:", owner);
                return -1;
            }
        }

        /// <summary>
        /// Sets the step's status, object count and message in one call. Unlike the insert methods,
        /// this one lets exceptions reach the caller.
        /// </summary>
        public void UpdateSchemaUpdateStepRow(int stepId, string status, int obejctsCount, string message)
        {
            Commands.Manipulation.SchemaImportsAndChanges.UpdateSchemaUpdateStep(stepId, status, obejctsCount, message);
        }

        /// <summary>
        /// Has no error handling, so a failing command throws to the caller.
        /// </summary>
        public void UpdateSchemaUpdateEndTime(int updateId)
        {
            Commands.Manipulation.SchemaImportsAndChanges.UpdateSchemaUpdateEndTime(updateId);
        }

        /// <summary>
        /// Passes the update id straight to the command; exceptions are not caught.
        /// </summary>
        public void UpdateObjectChanges(int updateId)
        {
            Commands.Manipulation.SchemaImportsAndChanges.UpdateObjectChanges(updateId);
        }

        /// <summary>
        /// Takes no id, so the setting is not tied to any single update.
        /// </summary>
        public void SetEnabled(bool enabled)
        {
            Commands.Manipulation.SchemaImportsAndChanges.SetEnabled(enabled);
        }

        /// <summary>
        /// Saves each row's description and then updates the row objects passed in, so their author
        /// and date afterwards show what the repository stored.
        /// </summary>
        public void UpdateComments(IEnumerable<SchemaImportsAndChangesObjectModel> schemaImportsAndChangesObjects)
        {
            var commands = Commands.Manipulation.SchemaImportsAndChanges;
            foreach (SchemaImportsAndChangesObjectModel item in schemaImportsAndChangesObjects)
            {
                // Every case that reaches the copy below sets both out values, so they are always
                // assigned by then.
                string descriptionBy;
                DateTime? descriptionDate;
                // The comment goes to the change table the row came from; the author and date the
                // repository stores are copied back onto the row.
                switch (item.RowType)
                {
                    // Change rows are written by their own Id.
                    case "TABLE":
                        commands.UpdateTableDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    case "COLUMN":
                        commands.UpdateColumnDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    case "RELATION":
                        commands.UpdateRelationDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    case "RELATION_COLUMN":
                        commands.UpdateRelationColumnDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    case "UNIQUE_CONSTRAINT":
                        commands.UpdateUniqueConstraintDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    case "UNIQUE_CONSTRAINT_COLUMN":
                        commands.UpdateUniqueConstraintColumnDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    case "TRIGGER":
                        commands.UpdateTriggerDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    case "PROCEDURE":
                        commands.UpdateProcedureDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    case "PARAMETER":
                        commands.UpdateParameterDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    case "REPORT":
                        commands.UpdateReportDescription(item.Id, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    // An import row stands for the update itself, so it is written by UpdateId
                    // rather than Id.
                    case SchemaImportsAndChangesObjectModel.SCHEMA_UPDATE_ROW_TYPE:
                        commands.UpdateSchemaUpdateDescription(item.UpdateId, item.Description, out descriptionBy, out descriptionDate);
                        break;
                    default:
                        // An unknown row type is neither saved nor changed, because the copy-back
                        // below is skipped.
                        continue;
                }
                item.DescriptionBy = descriptionBy;
                item.DescriptionDate = descriptionDate;
            }
        }

        #endregion manipulation
    }
}
