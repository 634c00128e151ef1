/*
 * Handles pasted tables: parse the clipboard, clear errors, validate only these rows, prepare with
 * a database name, save, and clear the database guid when needed.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteTablesService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportTablesModel> data);
    List<ImportTablesModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportTablesModel> data);
    void ClearErrorsBeforeValidation(BindingList<ImportTablesModel> data);
    void PrepareDataForSave(BindingList<ImportTablesModel> data, string databaseName);
    void ClearDatabaseGuid(BindingList<ImportTablesModel> data);
}
