/*
 * Write operations for data lineage processes, each owned by a processor identified by an id and
 * an object type. Inserts and updates take many optional parameters with defaults, so callers can
 * pass only the values they have. Every method ends with an optional DbTransaction.
 */
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.DataLineage
{
    public interface IDataProcessesCommands
    {
        /// <summary>
        /// The trailing nullable parameters default to null, so an implementation can tell an
        /// omitted value apart from a supplied one. Language is not among them, unlike in
        /// UpdateProcessForImport.
        /// </summary>
        void UpdateProcess(int processId, string name, string externalId, string script,
            string description = null, string descriptionPlain = null, string descriptionSearch = null, 
            int? linkedSourceId = default, int? processOrder = default, UserTypeEnum.UserType? source = default,
            LineageSourceEnum.LineageSource? lineageSource = default, bool? blockEdit = default, DbTransaction transaction = null);
        void UpdateProcessForImport(int processId, string name, string externalId, string script,
            string description = null, string descriptionPlain = null, string descriptionSearch = null, string language = null,
            int? linkedSourceId = default, DbTransaction transaction = null);
        void UpdateProcessorType(int processorId, SharedObjectTypeEnum.ObjectType processorType,
                SharedObjectTypeEnum.ObjectType newProcessorType, DbTransaction transaction = null);
        void UpdateProcessName(int processId, string name, DbTransaction transaction = null);
        /// <summary>
        /// In this overload everything after lineageSource is optional; blockEdit defaults to false
        /// and processOrder to null.
        /// </summary>
        int? InsertProcess(string processName, string externalId, SharedObjectTypeEnum.ObjectType processorType, int processorId,
            UserTypeEnum.UserType source, LineageSourceEnum.LineageSource lineageSource, string script = null,
            string description = null, string descriptionPlain = null, string descriptionSearch = null, string language = null,
            int? linkedSourceId = default, bool blockEdit = false, int? processOrder = default, DbTransaction transaction = null);
        /// <summary>
        /// In this overload the three descriptions are required positional arguments that come
        /// before script, whereas the first overload puts script first. Using named arguments makes
        /// it clear which overload is meant.
        /// </summary>
        int? InsertProcess(string processName, string externalId, SharedObjectTypeEnum.ObjectType processorType, int processorId,
            UserTypeEnum.UserType source, LineageSourceEnum.LineageSource lineageSource, string description, string descriptionPlain, 
            string descriptionSearch, string script = null, DbTransaction transaction = null);
        void DeleteProcesses(int[] ids, DbTransaction transaction = null);
        void DeleteProcessFlows(DataProcessObject processObject, DbTransaction transaction = null);
        void DeleteProcessorProcesses(int processorId, string processorType, DbTransaction transaction = null);
        /// <summary>
        /// Scoped to one database id and takes nothing else besides the optional transaction.
        /// </summary>
        void CreateAutomaticViewsDataLineage(int databaseId, DbTransaction transaction = null);
        void BulkMergeDataProcesses(DataProcessObject[] dataProcessObjects, DbTransaction transaction = null);
    }
}
