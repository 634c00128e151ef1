/*
 * Handles pasted data lineage rows: parse the clipboard, clear errors, validate, prepare with a
 * database name, save, and clear the database guid.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteDataLineageService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportDataLineageModel> data);
    List<ImportDataLineageModel> GetDataFromClipboard(string clipboardText);
    /// <summary>
    /// Validation takes every related pasted set: processes, tables, columns, parameters,
    /// procedures and reports.
    /// </summary>
    bool Validate(BindingList<ImportDataLineageModel> dataLineageData, List<ImportDataLineageProcessesModel> dataLineageProcesses, List<ImportTablesModel> tablesData, List<ImportColumnsModel> columnsData, List<ImportParametersModel> parametersData, List<ImportProceduresModel> proceduresData, List<ImportReportsModel> reportsData);
    void ClearErrorsBeforeValidation(BindingList<ImportDataLineageModel> data);
    void PrepareDataForSave(BindingList<ImportDataLineageModel> data, string databaseName);
    /// <summary>
    /// Unlike the other paste services shown, this one takes the database guid as an argument.
    /// </summary>
    void ClearDatabaseGuid(BindingList<ImportDataLineageModel> data, string databaseGuid);
}
