/*
 * Handles pasted reports: parse the clipboard, clear errors, validate only these rows, prepare
 * with a database name and save, with a separate clear of the database guid.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteReportsService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportReportsModel> data);
    List<ImportReportsModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportReportsModel> data);
    void ClearErrorsBeforeValidation(BindingList<ImportReportsModel> data);
    void PrepareDataForSave(BindingList<ImportReportsModel> data, string databaseName);
    void ClearDatabaseGuid(BindingList<ImportReportsModel> data);
}
