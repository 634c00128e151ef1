/*
 * Write operations for data lineage flows at two levels: object flows tied to a process with a
 * direction, and column flows. Each level can be deleted hard or soft and has a matching restore
 * method, and each has a bulk merge that takes an array. All methods take an optional
 * DbTransaction.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.DataLineage
{
    public interface IDataFlowsCommands
    {
        void UpdateFlowDirection(int flowId, string direction, DbTransaction transaction = null);
        /// <summary>
        /// Replaces objectType with newObjectType in the flows recorded for the given object id.
        /// </summary>
        void UpdateObjectTypeInDataFlow(int objectId, SharedObjectTypeEnum.ObjectType objectType,
            SharedObjectTypeEnum.ObjectType newObjectType, DbTransaction transaction = null);
        /// <summary>
        /// Here source and lineage source are enums, while InsertDataColumnFlow takes both as
        /// strings.
        /// </summary>
        int? InsertFlow(int processId, string direction, SharedObjectTypeEnum.ObjectType objectType, int objectId, UserTypeEnum.UserType source, 
            LineageSourceEnum.LineageSource lineageSource, DbTransaction transaction = null);
        void RestoreFlow(int flowId, DbTransaction transaction = null);
        void DeleteFlows(int[] ids, DbTransaction transaction = null);
        void SoftDeleteFlows(int[] ids, DbTransaction transaction = null);
        void DeleteFlow(int flowId, DbTransaction transaction = null);
        void DeleteProcessFlows(DataProcessObject processObject, DbTransaction transaction = null);
        void DeleteObjectRelatedFlows(int objectId, string objectType, DbTransaction transaction = null);
        int? InsertDataColumnFlow(DataColumnFlow dataColumnFlow, string source, string lineageSource, DbTransaction transaction = null);
        void UpdateDataColumnFlow(DataColumnFlow dataColumnFlow, DbTransaction transaction = null);
        /// <summary>
        /// A second update path used for imports, alongside UpdateDataColumnFlow.
        /// </summary>
        void UpdateDataColumnFlowForImport(DataColumnFlow columnFlow, DbTransaction transaction = null);
        void DeleteDataColumnsFlows(List<int> dataColumnsFlowIDs, DbTransaction transaction = null);
        void SoftDeleteDataColumnsFlows(List<int> dataColumnsFlowIDs, DbTransaction transaction = null);
        void RestoreDataColumnFlow(int dataColumnFlowId, DbTransaction transaction = null);
        void BulkMergeObjectsDataFlows(DataFlowObject[] dataFlowObjects, DbTransaction transaction = null);
        void BulkMergeColumnsDataFlows(DataColumnFlow[] dataColumnFlows, DbTransaction transaction = null);
    }
}
