/*
 * Handles pasted column data: clipboard text becomes models, old errors are cleared before
 * Validate, then rows are prepared with a database name and saved. GetTemplate comes from the base
 * paste service.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteColumnsService : IInterfaceTablesPasteDataBaseService
{
    /// <summary>
    /// Save takes a List, while validation and preparation work on BindingList rows.
    /// </summary>
    bool Save(List<ImportColumnsModel> data);
    List<ImportColumnsModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportColumnsModel> data, List<ImportTablesModel> tablesData);
    void ClearErrorsBeforeValidation(BindingList<ImportColumnsModel> data);
    void PrepareDataForSave(BindingList<ImportColumnsModel> data, string databaseName);
    /// <summary>
    /// This overload also checks the rows against pasted reports.
    /// </summary>
    bool Validate(BindingList<ImportColumnsModel> data, List<ImportTablesModel> tablesData, List<ImportReportsModel> reportsData);
    void ClearDatabaseGuid(BindingList<ImportColumnsModel> data);
}
