/*
 * Static helpers for panels whose grids list columns or parameters. The two refresh methods reload
 * the rows from StaticData.UnitOfWork, but copy only LinkedTermsDataContainer onto the row objects
 * already bound to the grid, so the bound list and other row state stay in place. FocusColumn
 * moves the focus and selection to a single column row by id.
 */
using DevExpress.XtraGrid;
using Brivitro.App.Columns.Providers;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using System;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.UserControls.PanelControls.TableUserControlHelpers
{
    class CommonActions
    {
        public static void RefreshColumnsLinks(int objectId, CustomFieldsSupport customFieldsSupport, GridControl objectColumnsGrid, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (objectColumnsGrid == null)
                return;
            // Report-like object types are read from the Report repository and all others from
            // Table. A null result ends the refresh.
            var currentTable = SharedObjectTypeEnum.IsReportLikeObject(objectType)
                ? (Model.Data.Common.Interfaces.IExtendedBaseDataObjectWithCustomFields)StaticData.UnitOfWork.Report.GetDataById(objectId)
                : (Model.Data.Common.Interfaces.IExtendedBaseDataObjectWithCustomFields)StaticData.UnitOfWork.Table.GetDataById(objectId);
            if (currentTable == null)
                return;

            // Rows are built through the same branch rule, so report columns and table columns
            // come from different provider methods.
            var columns = SharedObjectTypeEnum.IsReportLikeObject(objectType)
                ? new ColumnDataProvider(StaticData.UnitOfWork)
                    .GetReportColumnsWithDataLinks(new ObjectRow(currentTable,
                            customFieldsSupport, true, false),
                        objectId, false, customFieldsSupport)
                : new ColumnDataProvider(StaticData.UnitOfWork)
                    .GetTableColumnsWithDataLinks(new ObjectRow(currentTable,
                            customFieldsSupport, true, false),
                        objectId, false, false, customFieldsSupport);


            // The refresh works only when the grid is bound to a BindingList of ColumnRow; any
            // other data source is left untouched.
            if (!(objectColumnsGrid.DataSource is BindingList<Classes.Synchronize.ColumnRow>
                previousList))
            {
                return;
            }

            // BeginUpdate/EndUpdate batch the changes into one repaint instead of one per row.
            objectColumnsGrid.BeginUpdate();
            foreach (var columnRow in previousList)
            {
                // Rows are matched by Id. A bound row with no match in the reload keeps its old
                // links.
                var correspondingRow = columns.FirstOrDefault(x => x.Id == columnRow.Id);
                if (correspondingRow != null)
                    columnRow.LinkedTermsDataContainer = correspondingRow.LinkedTermsDataContainer;
            }
            objectColumnsGrid.EndUpdate();
        }

        public static void RefreshParametersLinks(int procedureId, CustomFieldsSupport customFieldsSupport, GridControl procedureParametersGrid, SharedObjectTypeEnum.ObjectType objectType)
        {
            if (procedureParametersGrid == null)
                return;
            // The same report/other split applies to parameters, and the parameter repository
            // receives customFieldsSupport.
            var parameters = SharedObjectTypeEnum.IsReportLikeObject(objectType)
                ? StaticData.UnitOfWork.Report.GetParametersWithCustomFieldsSupport(procedureId, false)
                : StaticData.UnitOfWork.Parameter.GetDataObjectByProcedureId(procedureId, false, customFieldsSupport);

            // The refresh needs a grid bound to a BindingList of ParameterRow; otherwise it
            // returns without changes.
            if (!(procedureParametersGrid.DataSource is BindingList<Classes.Synchronize.ParameterRow>
                previousList))
            {
                return;
            }

            procedureParametersGrid.BeginUpdate();
            foreach (var columnRow in previousList)
            {
                var correspondingRow = parameters.FirstOrDefault(x => x.Id == columnRow.Id);
                if (correspondingRow != null)
                    columnRow.LinkedTermsDataContainer = correspondingRow.LinkedTermsDataContainer;
            }
            procedureParametersGrid.EndUpdate();
        }

        public static void FocusColumn(BulkCopyGridUserControl gridView, BindingList<Classes.Synchronize.ColumnRow> columns, int id)
        {
            var index = columns.IndexOf(columns.FirstOrDefault(x => x.Id == id));
            // GetRowHandle turns the list index into the view's row handle, which can differ from
            // the index when the view is sorted or grouped.
            var handle = gridView.GetRowHandle(index);
            // With multi-select off, clearing and focusing leave no other rows selected.
            // Multi-select is then turned back on and the row is selected explicitly, so exactly
            // this row ends up selected.
            gridView.OptionsSelection.MultiSelect = false;
            gridView.ClearSelection();
            gridView.FocusedRowHandle = handle;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.SelectRow(handle);
        }
    }
}
