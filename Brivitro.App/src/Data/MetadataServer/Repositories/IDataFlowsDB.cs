/*
 * Declares the data-flow repository contract over the DataFlows entity, covering object-level
 * flows as DataFlowRow and column-level flows as DataLineageColumnsFlowRow. Reads select flows by
 * process id or ids, by processors or by related object. Writes include insert, update, restore,
 * hard and soft delete, and bulk merge. Most members take an owner Form that defaults to null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Tools;
using Brivitro.Data.Base.Commands.Parameters.Types.Synchronization;
using Brivitro.App.Tools.CustomFields;
using Brivitro.CustomControls;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IDataFlowsDB : IRepository<DataFlows>
    {
        /// <summary>
        /// direction is a string here, while GetProcessFlowsNumber takes a
        /// FlowDirectionEnum.Direction, so the two calls need different direction forms.
        /// </summary>
        bool CheckIfFlowExists(int processId, string direction, SharedObjectTypeEnum.ObjectType objectType,
            int objectId);
        bool CheckIfFlowsAreAssignedInColumns(List<int> dataFlowsIDs, Form owner = null);
        int? CountFlowsForObject(int processorId, string processorObjectType);
        /// <summary>
        /// Delete is overloaded for a sequence of ids or a single id, while SoftDelete has only the
        /// sequence form.
        /// </summary>
        bool Delete(IEnumerable<int> dataFlowsIDs, Form owner = null);
        bool Delete(int dataFlowID, Form owner = null);
        /// <summary>
        /// The column-level delete and soft delete return void and take no owner Form, unlike the
        /// object-level ones.
        /// </summary>
        void DeleteDataColumnsFlows(List<int> dataColumnsFlowIDs);
        List<DataLineageDropdownColumnObject> GetColumnsByObject(int objectId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false, Form owner = null);
        /// <summary>
        /// In this overload customFieldsSupport is required, while in the list-of-processes
        /// overload it defaults to null.
        /// </summary>
        List<DataLineageColumnsFlowRow> GetDataColumnsFlows(int processID,
            CustomFieldsSupport customFieldsSupport, Form owner = null);
        List<DataLineageColumnsFlowRow> GetDataColumnsFlows(List<DataProcessRow> processes,
            CustomFieldsSupport customFieldsSupport = null, Form owner = null);
        BindingList<DataFlowRow> GetFlowsByProcessId(int processId,
            int? currentObjectDatabaseId = null, Form owner = null);
        /// <summary>
        /// currentObjectDatabaseId has no default here or in GetFlowsRelatedToObject, though
        /// GetFlowsByProcessId lets it default to null.
        /// </summary>
        BindingList<DataFlowRow> GetFlowsByProcessIdsArray(int[] processIds,
            int? currentObjectDatabaseId, Form owner = null);
        BindingList<DataFlowRow> GetFlowsRelatedToObject(int objectId, string objectType,
            string direction, int? currentObjectDatabaseId, Form owner = null);
        int? GetProcessFlowsNumber(int processId, FlowDirectionEnum.Direction direction,
            Form owner = null);
        /// <summary>
        /// Both inserts return a nullable int, so callers must handle a null result.
        /// </summary>
        int? Insert(DataFlowRow dataFlowRow, Form owner = null);
        int? InsertColumnRow(DataLineageColumnsFlowRow columnRow, Form owner = null);
        void Restore(DataFlowRow dataFlowRow, Form owner = null);
        void RestoreColumnRow(DataLineageColumnsFlowRow columnRow, Form owner = null);
        bool SoftDelete(IEnumerable<int> dataFlowsIDs, Form owner = null);
        void SoftDeleteDataColumnsFlows(List<int> dataColumnsFlowIDs);
        bool UpdateDataColumnFlow(DataLineageColumnsFlowRow columnRow, Form owner = null);
        bool UpdateDataColumnFlowForImport(DataLineageColumnsFlowRow columnRow,
            Form owner = null);
        bool UpdateFlowDirection(DataFlowRow dataFlowRow, Form owner = null);
        bool UpdateObjectTypeInDataFlow(int objectId, SharedObjectTypeEnum.ObjectType objectType,
            SharedObjectTypeEnum.ObjectType newObjectType, Form owner = null);
        bool BulkMergeObjectDataFlows(List<DataFlowRow> dataFlowRows, Form owner = null);
        bool BulkMergeColumnsDataFlows(List<DataLineageColumnsFlowRow> dataFlowRows, Form owner = null);
        BindingList<DataFlowRow> GetFlowsByProcessors(BaseDataObject[] processors, int? currentObjectDatabaseId, Form owner = null);
        /// <summary>
        /// Each last-modify read returns a non-nullable DateTime for one table.
        /// </summary>
        DateTime GetDataFlowsTableLastModifyDatetime(Form owner = null);
        DateTime GetDataColumnsFlowsTableLastModifyDatetime(Form owner = null);
    }
}
