/*
 * Declares the repository contract for schema import and change records over the SchemaUpdates
 * entity. Report queries return change models scoped to an area, documentation, domain or single
 * object. Insert methods create an update row and step rows and return int ids, matching the
 * updateId and stepId arguments the later update calls take. SetEnabled toggles the repository
 * with a flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Enums;
using Brivitro.App.UserControls.SchemaImportsAndChanges.Model;
using static Brivitro.Import.Interfaces.ImportProgressTaskEnum;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Import.Enums;
using Brivitro.Data.DataAccess.LocalDatabase.Base;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface ISchemaImportsAndChangesDB : IRepository<SchemaUpdates>
    {
        List<SchemaImportsAndChangesObjectModel> GetAreaReport(int? areaId, bool showSchema, bool showAllImports, string importsId, bool includeNestedAreas);
        List<SchemaImportsAndChangesObjectModel> GetDocumentationReport(int? documentationId, bool showSchema, bool showAllImports, string importsId, bool includeNestedAreas);
        List<SchemaImportsAndChangesObjectModel> GetDomainReport(int? domainId, bool showSchema, bool showAllImports, string importsId, bool includeNestedAreas);
        /// <summary>
        /// The single-object report identifies its object by schema, name and external id plus a
        /// nullable object type. Like the other reports it takes showAllImports and an importsId
        /// string to choose which imports are included.
        /// </summary>
        List<SchemaImportsAndChangesObjectModel> GetObjectReport(int? documentationId, bool showSchema, string schema, string name, string externalId, SharedObjectTypeEnum.ObjectType? objectType, bool showAllImports, string importsId, bool includeNestedAreas);

        /// <summary>
        /// Records a new update row for a database and import GUID. executionId is optional, and
        /// updateType defaults to Edit when the caller omits it.
        /// </summary>
        int InsertSchemaUpdateRow(DatabaseRow databaseRow, ImportTypeEnum.ImportType importType, ApplicationNameEnum.ApplicationName applicationName, System.Guid importGuid, long? executionId = null, SchemaUpdateTypeEnum.SchemaUpdateType updateType = SchemaUpdateTypeEnum.SchemaUpdateType.Edit, Form owner = null);
        int InsertSchemaUpdateStepRow(ImportProgressTask task, int updateId, Form owner = null);
        void SetEnabled(bool enabled);
        void UpdateComments(IEnumerable<SchemaImportsAndChangesObjectModel> schemaImportsAndChangesObjects);
        void UpdateObjectChanges(int updateId);
        void UpdateSchemaUpdateEndTime(int updateId);

        /// <summary>
        /// Closes out a step by its step id with a status, an object count and a message.
        /// </summary>
        void UpdateSchemaUpdateStepRow(int stepId, string status, int obejctsCount, string message);
    }
}
