/*
 * Declares the data-process repository contract over the DataProcesses entity, using
 * DataProcessRow as its model. It covers reads by process id, by processor id and type, or by an
 * array of processors; insert, update, rename, bulk merge and delete; column lineage results for a
 * table; and automatic view lineage creation for a database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Tools;
using Brivitro.Data.Base.Commands.Parameters.Types.Synchronization;
using Brivitro.Model.Data.DataLineage;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.CustomControls;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Tables;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IDataProcessesDB : IRepository<DataProcesses>
    {
        void CreateAutomaticViewsDataLineage(int databaseId, Form owner = null);
        bool Delete(IEnumerable<int> dataProcesses, Form owner = null);
        /// <summary>
        /// owner has no default here, unlike every other owner parameter in this interface.
        /// </summary>
        List<ColumnDataLineageResult> GetColumnDataLineageResultsForTable(int tableId, Form owner);
        DataProcessRow GetProcessById(int processId);
        /// <summary>
        /// processorType is a nullable enum, so a call can pass null for it.
        /// </summary>
        List<DataProcessRow> GetProcessesByProcessorId(int processorId, SharedObjectTypeEnum.ObjectType? processorType);
        int? Insert(DataProcessRow dataProcessRow, Form owner = null);
        bool UpdateProcess(DataProcessRow dataProcessRow, Form owner = null);
        bool UpdateProcessForImport(DataProcessRow dataProcessRow, Form owner = null);
        void UpdateProcessName(int processId, string name, Form owner = null);
        /// <summary>
        /// Takes both the current and the new processor type, alongside the processor id.
        /// </summary>
        bool UpdateProcessorType(int processorId, SharedObjectTypeEnum.ObjectType processorType,
            SharedObjectTypeEnum.ObjectType newProcessorType, Form owner = null);
        bool BulkMergeProcesses(List<DataProcessRow> dataProcesses, Form owner = null);
        List<DataProcessRow> GetProcessesByProcessors(BaseDataObject[] processors, Form owner = null);
        DateTime GetDataProcessesTableLastModifyDatetime(Form owner = null);
    }
}
