/*
 * Handles pasted foreign key columns: clipboard text becomes models, errors are cleared, rows are
 * validated against the pasted column models, prepared with a database name and saved.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteTablesForeignKeysColumnsService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportTablesForeignKeysColumnsModel> data);
    List<ImportTablesForeignKeysColumnsModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportTablesForeignKeysColumnsModel> data, List<ImportColumnsModel> importColumnsModels);
    void ClearErrorsBeforeValidation(BindingList<ImportTablesForeignKeysColumnsModel> data);
    void PrepareDataForSave(BindingList<ImportTablesForeignKeysColumnsModel> data, string databaseName);
    void ClearDatabaseGuid(BindingList<ImportTablesForeignKeysColumnsModel> data);
}
