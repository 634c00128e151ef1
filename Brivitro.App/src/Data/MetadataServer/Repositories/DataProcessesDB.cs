/*
 * Converts stored data processes between the command layer's DataProcessObject and the app's
 * DataProcessRow, and wraps most reads and writes so that a failure goes to
 * GeneralExceptionHandling with the optional owner form instead of throwing. Reads pass every
 * object through ConvertObjectToRow, while BulkMergeProcesses goes the other way through
 * ConvertRowToObject. Failure shows up only in the return value: null, an empty list,
 * DateTime.MinValue or false, depending on the method, and nothing at all for the void methods.
 * GetProcessById and GetProcessesByProcessorId have no try block, so their database errors still
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// Every method below goes through Commands, supplied by the Repository base, rather than
    /// through the DataProcesses entity type directly.
    /// </summary>
    public sealed class DataProcessesDB : Repository<DataProcesses>, IDataProcessesDB
    {
        public DataProcessesDB(RepositoryDbContext context) : base(context) { }

        #region select

        public DataProcessRow GetProcessById(int processId)
        {
            DataProcessObject process = Commands.Select.DataProcesses.GetProcessById(processId);
            // A null object from the command means no process has that id, and it is passed on as
            // null without conversion.
            return process == null ? null : ConvertObjectToRow(process);
        }

        public List<DataProcessRow> GetProcessesByProcessorId(int processorId, SharedObjectTypeEnum.ObjectType? processorType)
        {
            // The optional processor type is handed to the command as a string through
            // TypeToString, and the rows come back through the same conversion as every other
            // read.
            return Commands.Select.DataProcesses.GetProcessesByProcessorId(processorId, SharedObjectTypeEnum.TypeToString(processorType))
                .Select(ConvertObjectToRow)
                .ToList();
        }

        public List<DataProcessRow> GetProcessesByProcessors(BaseDataObject[] processors, Form owner = null)
        {
            try
            {
                // An empty list means the processors have no processes, and callers must tell it
                // apart from the null returned on failure.
                return Commands.Select.DataProcesses.GetProcessesByProcessors(processors)
                    .Select(ConvertObjectToRow)
                    .ToList();
            }
            catch (Exception ex)
            {
                // Null tells the caller the processes could not be read; the error was shown.
                GeneralExceptionHandling.Handle(ex, "Error while getting data processes:", owner);
                return null;
            }
        }

        public List<ColumnDataLineageResult> GetColumnDataLineageResultsForTable(int tableId, Form owner)
        {
            try
            {
                return Commands.Select.DataProcesses.GetColumnDataLineageResultsForTable(tableId);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting column data lineage:", owner);
                // An empty list is also the normal result for a table without column lineage, so
                // the caller cannot tell a failed read from an empty one.
                return new List<ColumnDataLineageResult>();
            }
        }

        public DateTime GetDataProcessesTableLastModifyDatetime(Form owner = null)
        {
            try
            {
                return Commands.Select.DataProcesses.GetDataProcessesTableLastModifyDatetime();
            }
            catch (Exception ex)
            {
                // The earliest date makes any later change count as newer.
                GeneralExceptionHandling.Handle(ex, "Error while checking data processes changes:", owner);
                return DateTime.MinValue;
            }
        }

        #endregion select

        #region manipulation

        public int? Insert(DataProcessRow dataProcessRow, Form owner = null)
        {
            try
            {
                // Missing fields are filled in before the call: a null parent type becomes the
                // enum default, a null parent id becomes 0 and a null source becomes
                // UserType.User. For example, a row with ParentId null and Source null is inserted
                // with processor id 0 and source User.
                int? id = Commands.Manipulation.DataProcesses.InsertProcess(dataProcessRow.Name, dataProcessRow.ExternalId,
                    dataProcessRow.ParentObjectType ?? default, dataProcessRow.ParentId ?? 0,
                    dataProcessRow.Source ?? UserTypeEnum.UserType.User, dataProcessRow.LineageSource, dataProcessRow.Script,
                    dataProcessRow.Description, dataProcessRow.DescriptionPlain, dataProcessRow.DescriptionSearch, dataProcessRow.Language,
                    dataProcessRow.LinkedSourceId, dataProcessRow.BlockEdit, dataProcessRow.ProcessOrder);
                // The new id is written back into the same row only when the command returned one,
                // so later updates of this row address the stored process.
                if (id != null)
                    dataProcessRow.Id = id.Value;
                return id;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting the data process:", owner);
                // Null here also matches a command that returned no id, and in both cases the
                // row's Id is left as it was.
                return null;
            }
        }

        public bool UpdateProcess(DataProcessRow dataProcessRow, Form owner = null)
        {
            try
            {
                // Writes by dataProcessRow.Id, so the row must already hold the stored id, for
                // example from Insert or from a read. Unlike Insert, Source goes through without
                // the User default, and neither the parent nor Language is sent.
                Commands.Manipulation.DataProcesses.UpdateProcess(dataProcessRow.Id, dataProcessRow.Name, dataProcessRow.ExternalId,
                    dataProcessRow.Script, dataProcessRow.Description, dataProcessRow.DescriptionPlain, dataProcessRow.DescriptionSearch,
                    dataProcessRow.LinkedSourceId, dataProcessRow.ProcessOrder, dataProcessRow.Source, dataProcessRow.LineageSource,
                    dataProcessRow.BlockEdit);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the data process:", owner);
                return false;
            }
        }

        public bool UpdateProcessForImport(DataProcessRow dataProcessRow, Form owner = null)
        {
            try
            {
                // This import variant sends Language, which UpdateProcess does not, but leaves out
                // ProcessOrder, Source, LineageSource and BlockEdit.
                Commands.Manipulation.DataProcesses.UpdateProcessForImport(dataProcessRow.Id, dataProcessRow.Name, dataProcessRow.ExternalId,
                    dataProcessRow.Script, dataProcessRow.Description, dataProcessRow.DescriptionPlain, dataProcessRow.DescriptionSearch,
                    dataProcessRow.Language, dataProcessRow.LinkedSourceId);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the data process:", owner);
                return false;
            }
        }

        public void UpdateProcessName(int processId, string name, Form owner = null)
        {
            try
            {
                // Void: a failed rename is only reported, and the caller gets no result to check.
                Commands.Manipulation.DataProcesses.UpdateProcessName(processId, name);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while renaming the data process:", owner);
            }
        }

        public bool UpdateProcessorType(int processorId, SharedObjectTypeEnum.ObjectType processorType,
            SharedObjectTypeEnum.ObjectType newProcessorType, Form owner = null)
        {
            try
            {
                // The processor id is passed with both the current and the new type. False comes
                // back only when the command throws.
                Commands.Manipulation.DataProcesses.UpdateProcessorType(processorId, processorType, newProcessorType);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the processor type of data processes:", owner);
                return false;
            }
        }

        public bool Delete(IEnumerable<int> dataProcesses, Form owner = null)
        {
            try
            {
                // The sequence is turned into an array once, so a lazy query is evaluated a single
                // time. An empty sequence still reaches the command as an empty array.
                Commands.Manipulation.DataProcesses.DeleteProcesses(dataProcesses.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting data processes:", owner);
                return false;
            }
        }

        public void CreateAutomaticViewsDataLineage(int databaseId, Form owner = null)
        {
            try
            {
                // Like UpdateProcessName, this gives no result, so a failure is visible only
                // through the reported error.
                Commands.Manipulation.DataProcesses.CreateAutomaticViewsDataLineage(databaseId);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while creating data lineage of views:", owner);
            }
        }

        public bool BulkMergeProcesses(List<DataProcessRow> dataProcesses, Form owner = null)
        {
            try
            {
                // All rows are converted first and then sent in one call. A conversion error or a
                // merge error fails the whole batch with false.
                Commands.Manipulation.DataProcesses.BulkMergeDataProcesses(dataProcesses.Select(ConvertRowToObject).ToArray());
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while saving data processes:", owner);
                return false;
            }
        }

        #endregion manipulation

        #region helpers

        /// <summary>
        /// Maps ProcessorId to ParentId and parses the processor type string into the enum. A
        /// nonzero BlockEdit becomes true, so 1 and 2 both read as true and only 0 reads as false.
        /// A LineageSource string that does not parse falls back to the enum default. RowState is
        /// set to Unchanged.
        /// </summary>
        private static DataProcessRow ConvertObjectToRow(DataProcessObject process)
        {
            return new DataProcessRow()
            {
                Id = process.ProcessId,
                ParentId = process.ProcessorId,
                ParentObjectType = SharedObjectTypeEnum.StringToType(process.ProcessorType),
                Name = process.Name,
                Description = process.Description,
                DescriptionPlain = process.DescriptionPlain,
                DescriptionSearch = process.DescriptionSearch,
                Script = process.Script,
                Language = process.Language,
                ExternalId = process.ExternalId,
                LinkedSourceId = process.LinkedSourceId,
                ProcessOrder = process.ProcessOrder,
                BlockEdit = process.BlockEdit != 0,
                Source = UserTypeEnum.ObjectToType(process.Source),
                LineageSource = LineageSourceEnum.StringToType(process.LineageSource) ?? default,
                RowState = ManagingRowsEnum.ManagingRows.Unchanged
            };
        }

        /// <summary>
        /// Reverse of ConvertObjectToRow, used only by BulkMergeProcesses. A null ParentId becomes
        /// 0, and BlockEdit is written as 1 or 0, so a stored 2 read earlier comes back as 1.
        /// RowState is not carried over.
        /// </summary>
        private static DataProcessObject ConvertRowToObject(DataProcessRow row)
        {
            return new DataProcessObject()
            {
                ProcessId = row.Id,
                ProcessorId = row.ParentId ?? 0,
                ProcessorType = SharedObjectTypeEnum.TypeToString(row.ParentObjectType),
                Name = row.Name,
                Description = row.Description,
                DescriptionPlain = row.DescriptionPlain,
                DescriptionSearch = row.DescriptionSearch,
                Script = row.Script,
                Language = row.Language,
                ExternalId = row.ExternalId,
                LinkedSourceId = row.LinkedSourceId,
                ProcessOrder = row.ProcessOrder,
                BlockEdit = row.BlockEdit ? 1 : 0,
                Source = UserTypeEnum.TypeToString(row.Source),
                LineageSource = LineageSourceEnum.TypeToString(row.LineageSource)
            };
        }

        #endregion helpers
    }
}
