/*
 * Handles pasted parameters: clipboard text becomes models, errors are cleared, rows are
 * validated, prepared with a database name and saved.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteParametersService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportParametersModel> data);
    List<ImportParametersModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportParametersModel> data, List<ImportProceduresModel> proceduresData);
    /// <summary>
    /// A separate check against pasted reports, while Validate checks against pasted procedures.
    /// </summary>
    bool ValidateReporting(BindingList<ImportParametersModel> data, List<ImportReportsModel> reportsData);
    void ClearErrorsBeforeValidation(BindingList<ImportParametersModel> data);
    void PrepareDataForSave(BindingList<ImportParametersModel> data, string databaseName);
    void ClearDatabaseGuid(BindingList<ImportParametersModel> data);
}
