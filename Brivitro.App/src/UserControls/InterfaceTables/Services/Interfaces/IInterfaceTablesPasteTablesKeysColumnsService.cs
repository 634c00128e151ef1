/*
 * Handles pasted key columns: clipboard text becomes models, errors are cleared, rows are
 * validated against the pasted column models, then prepared with a database name and saved.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteTablesKeysColumnsService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportTablesKeysColumnsModel> data);
    List<ImportTablesKeysColumnsModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportTablesKeysColumnsModel> data, List<ImportColumnsModel> importColumnsModels);
    void ClearErrorsBeforeValidation(BindingList<ImportTablesKeysColumnsModel> data);
    void PrepareDataForSave(BindingList<ImportTablesKeysColumnsModel> data, string databaseName);
    void ClearDatabaseGuid(BindingList<ImportTablesKeysColumnsModel> data);
}
