/*
 * Central profiling service. It reads profiled data for a table, a column or a whole database
 * (keyed by int), saves the row distribution or value section of one column, and pushes profiling
 * or values-list state onto columns. It also refreshes or sets the kill switch mode and answers
 * whether profiling is disabled, whether data exists for a column, and whether the profiling forms
 * may open.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.DataProfiling.Enums;
using Brivitro.App.DataProfiling.Models;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataProfiling.Services
{
    public interface IDataProfilingService
    {
        List<ColumnProfiledDataObject> SelectColumnsProfilingData(int tableId);
        ColumnProfiledDataObject SelectOneColumnProfilingData(int columnId);
        void RefreshDataProfilingKillerSwitchMode();
        void SetKillerSwitchMode(string mode);
        bool UpdateColumnInDataProfiling(List<ColumnNavigationObject> columnsToUpdateInDataProfiling);
        bool IsProfilingDataExist(int columnDd);
        /// <summary>
        /// Database type and id are both nullable, owner is the Windows Forms parent, and
        /// showMessageBox defaults to true.
        /// </summary>
        bool CanViewDataProfilingForms(SharedDatabaseTypeEnum.DatabaseType? databaseType, int? databaseId, Form owner, bool showMessageBox = true);
        void UpdateColumnByValuesListMode(ColumnNavigationObject columnNavigationObject);
        void UpdateColumnsByValuesListMode(List<ColumnNavigationObject> columnNavigationObjects);
        void UpdateColumnsByProfilingData(List<ColumnProfiledDataObject> columnNavigationObjects);
        void SaveColumnProfilingRowDistribution(ColumnProfiledDataObject columnProfiledDataObject);
        void SaveColumnProfilingValueSection(ColumnProfiledDataObject columnProfiledDataObject);
        bool IsDataProfilingDisabled();
        Dictionary<int, List<ColumnProfiledDataObject>> GetColumnsProfilingDataInDatabase(int databaseId);
    }
}
