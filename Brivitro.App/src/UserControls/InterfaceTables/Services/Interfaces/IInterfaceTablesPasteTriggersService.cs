/*
 * Handles pasted triggers: clipboard text becomes models, errors are cleared, rows are validated
 * against the pasted table models, prepared with a database name and saved.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteTriggersService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportTriggersModel> data);
    List<ImportTriggersModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportTriggersModel> data, List<ImportTablesModel> tablesDataModels);
    void ClearErrorsBeforeValidation(BindingList<ImportTriggersModel> data);
    void PrepareDataForSave(BindingList<ImportTriggersModel> data, string databaseName);
    void ClearDatabaseGuid(BindingList<ImportTriggersModel> data);
}
