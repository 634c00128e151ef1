/*
 * Builds lineage records for SSIS packages parsed from DTSX files. CreateTaskDataProcessRow turns
 * one package task into a DataProcessRow owned by the package's object row. That process row is
 * then passed to one of the CreateDataFlowRowForSSIS overloads, which link a database object to it
 * in a given direction. The flow row takes its LineageSource and ObjectExternalId from the process
 * row, so the process row must be built first. Two lookups match a parsed Connection to known
 * objects: flat-file table structures by Location, and documentation objects by host and database
 * name.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using Brivitro.SSISConnector.DtsxParser;
using Task = Brivitro.SSISConnector.DtsxParser.Task;

namespace Brivitro.App.Data.SSIS.Helpers
{
    public static class SSISPackageLineageHelper
    {
        public static DataProcessRow CreateTaskDataProcessRow(Package package, ObjectRow row, Task task)
        {
            // Returns null instead of throwing when the package, task or row is missing, or when
            // the row has no DatabaseId, so callers must check the result.
            if (package == null || row?.DatabaseId == null || task == null)
                return null;

            // The parent fields describe the package's own object row, not the task; ParentSchema
            // is an empty string rather than null.
            var result = new DataProcessRow()
            {
                Name = task.GetDisplayName(),
                ParentName = package.GetName(),
                ParentId = row.ObjectId,
                ParentSchema = string.Empty,
                ParentObjectType = SharedObjectTypeEnum.ObjectType.Package,
                Source = UserTypeEnum.UserType.FILE,
                LineageSource = LineageSourceEnum.LineageSource.DTSX,
                Script = task.Command,
                DescriptionPlain = task.Description
            };

            // The null-conditional keeps DescriptionSearch null when the task has no description;
            // otherwise it is a lower-cased copy of Description.
            result.DescriptionSearch = task.Description?.ToLower();
            result.Description = task.Description;
            // Reading .Value cannot throw here because the guard above already returned for a null
            // DatabaseId.
            result.DatabaseId = row.DatabaseId.Value;
            result.ParentExternalId = row.ExternalId;

            return result;
        }

        public static List<int?> GetDocumentIdsFromFlatFileHost(Connection connection, List<TableObject> structures)
        {
            if (connection?.Host == null || structures == null)
                return new List<int?>();
            // Null entries and entries whose Location differs from the connection Host are
            // skipped. Duplicates are kept, and a matching structure with a null DatabaseId adds a
            // null to the list. For example, two structures sharing the Host give two ids, even if
            // both are equal.
            return structures?.Where(s => s?.Location?.Equals(connection.Host) == true)?
                    .Select(s => s?.DatabaseId)
                    .ToList()
                ?? new List<int?>();
        }
        public static List<DocumentationObject> GetMatchingDocumentationObjects(Connection connection, List<DocumentationObject> databasesList)
        {
            if (connection?.Host == null || connection?.Database == null || databasesList == null)
                return new List<DocumentationObject>();
            // A documentation object matches only when both its Host and its Name equal the
            // connection's Host and Database. If the connection lacks either value, an empty list
            // comes back.
            return databasesList.Where(db => db?.Host?.Equals(connection.Host) == true && db?.Name?.Equals(connection.Database) == true)
                            .ToList();
        }

        public static DataFlowRow CreateDataFlowRowForSSIS(TableObject dbObject, FlowDirectionEnum.Direction? direction, DataProcessRow dataProcess)
        {
            // A direction for which TypeToString gives null counts as invalid, and the method
            // returns null just as it does for missing arguments.
            if (dbObject == null || FlowDirectionEnum.TypeToString(direction) == null || dataProcess == null)
                return null;

            // StringToType's result is unwrapped with .Value without a check, so
            // dbObject.ObjectType must be a string it recognizes. ObjectExternalId is the package
            // row's external id taken from the process, not an id of the object itself.
            return new DataFlowRow()
            {
                RowState = ManagingRowsEnum.ManagingRows.UPDATE,
                Direction = FlowDirectionEnum.TypeToString(direction),
                ObjectType = SharedObjectTypeEnum.StringToType(dbObject.ObjectType).Value,
                Name = dbObject.Name,
                Schema = dbObject.Schema,
                Source = UserTypeEnum.UserType.FILE,
                LineageSource = dataProcess.LineageSource,
                Process = dataProcess,
                ObjectId = dbObject.Id,
                DatabaseId = dbObject.DatabaseId,
                ObjectExternalId = dataProcess.ParentExternalId
            };
        }
        /// <summary>
        /// The ObjectRow overload reads the type directly from Type.Value and uses ObjectId rather
        /// than Id. Otherwise it fills the same fields as the other overloads.
        /// </summary>
        public static DataFlowRow CreateDataFlowRowForSSIS(ObjectRow dbObject, FlowDirectionEnum.Direction? direction, DataProcessRow dataProcess)
        {
            if (dbObject == null || FlowDirectionEnum.TypeToString(direction) == null || dataProcess == null)
                return null;

            return new DataFlowRow()
            {
                RowState = ManagingRowsEnum.ManagingRows.UPDATE,
                Direction = FlowDirectionEnum.TypeToString(direction),
                ObjectType = dbObject.Type.Value,
                Name = dbObject.Name,
                Schema = dbObject.Schema,
                Source = UserTypeEnum.UserType.FILE,
                LineageSource = dataProcess.LineageSource,
                Process = dataProcess,
                ObjectId = dbObject.ObjectId,
                DatabaseId = dbObject.DatabaseId,
                ObjectExternalId = dataProcess.ParentExternalId
            };
        }

        public static DataFlowRow CreateDataFlowRowForSSIS(TableByDatabaseIdObject dbObject, FlowDirectionEnum.Direction? direction, DataProcessRow dataProcess)
        {
            if (dbObject == null || FlowDirectionEnum.TypeToString(direction) == null || dataProcess == null)
                return null;

            return new DataFlowRow()
            {
                RowState = ManagingRowsEnum.ManagingRows.UPDATE,
                Direction = FlowDirectionEnum.TypeToString(direction),
                ObjectType = SharedObjectTypeEnum.StringToType(dbObject.ObjectType).Value,
                Name = dbObject.Name,
                Schema = dbObject.Schema,
                Source = UserTypeEnum.UserType.FILE,
                LineageSource = dataProcess.LineageSource,
                Process = dataProcess,
                ObjectId = dbObject.Id,
                DatabaseId = dbObject.DatabaseId,
                ObjectExternalId = dataProcess.ParentExternalId
            };
        }

        /// <summary>
        /// This overload takes a general data object, such as a procedure. Its ObjectType string
        /// goes through the same unchecked StringToType conversion as the table overloads.
        /// </summary>
        public static DataFlowRow CreateDataFlowRowForSSIS(Model.Data.Common.Objects.BaseDataObject procedure, FlowDirectionEnum.Direction? direction, DataProcessRow dataProcess)
        {
            if (procedure == null || FlowDirectionEnum.TypeToString(direction) == null || dataProcess == null)
                return null;

            return new DataFlowRow()
            {
                RowState = ManagingRowsEnum.ManagingRows.UPDATE,
                Direction = FlowDirectionEnum.TypeToString(direction),
                ObjectType = SharedObjectTypeEnum.StringToType(procedure.ObjectType).Value,
                Name = procedure.Name,
                Schema = procedure.Schema,
                Source = UserTypeEnum.UserType.FILE,
                LineageSource = dataProcess.LineageSource,
                Process = dataProcess,
                ObjectId = procedure.Id,
                DatabaseId = procedure.DatabaseId,
                ObjectExternalId = dataProcess.ParentExternalId
            };
        }
    }
}
