/*
 * Declares read queries over data lineage flows. Flows can be found by process id, by an array of
 * process ids, by related object and direction, or by processor objects. Most take a nullable
 * current-object database id. Counts come back as int?. Two members return last-modified DateTimes
 * and, unlike the rest, take no transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Base.Interfaces.Select.DataLineage
{
    public interface IDataFlowsCommands
    {
        List<DataFlowObject> GetFlowsByProcessId(int processId, int? currentObjectDatabaseId, DbTransaction transaction = null);
        /// <summary>
        /// The array parameter has a singular name but holds several process ids.
        /// </summary>
        List<DataFlowObject> GetFlowsByProcessIdsArray(int[] processId, int? currentObjectDatabaseId, DbTransaction transaction = null);
        List<DataFlowObject> GetFlowsRelatedToObject(int objectId, string objectType, string direction, int? currentObjectDatabaseId, DbTransaction transaction = null);
        int? CountFlowsForObject(int processorId, string processorObjectType, DbTransaction transaction = null);
        int? GetProcessFlowsNumber(int processId, string direction, DbTransaction transaction = null);
        /// <summary>
        /// The object type is passed as a SharedObjectTypeEnum.ObjectType value rather than a
        /// string.
        /// </summary>
        bool CheckIfFlowExists(int processId, string direction, SharedObjectTypeEnum.ObjectType objectType, int objectId, DbTransaction transaction = null);
        /// <summary>
        /// Both column lookups take a notWithStatus string as a filter argument. One reads from
        /// columns and the other from parameters.
        /// </summary>
        List<DataLineageDropdownColumnObject> GetColumnsFromColumnsTableByObjectId(int objectId, SharedObjectTypeEnum.ObjectType objectType, string notWithStatus, DbTransaction transaction = null);
        List<DataLineageDropdownColumnObject> GetColumnsFromParametersTableByObjectId(int objectId, SharedObjectTypeEnum.ObjectType objectType, string notWithStatus, DbTransaction transaction = null);
        List<DataColumnsFlowObject> GetDataColumnsFlows(List<int> processesIDs, DbTransaction transaction = null);
        bool CheckIfFlowsAreAssignedInColumns(List<int> dataFlowsIDs, DbTransaction transaction = null);
        List<DataFlowObject> GetFlowsByProcessors(BaseDataObject[] processors, int? currentObjectDatabaseId, DbTransaction transaction = null);
        /// <summary>
        /// These two take no DbTransaction, unlike every other member here.
        /// </summary>
        DateTime GetDataFlowsTableLastModifyDatetime();
        DateTime GetDataColumnsFlowsTableLastModifyDatetime();
    }
}
