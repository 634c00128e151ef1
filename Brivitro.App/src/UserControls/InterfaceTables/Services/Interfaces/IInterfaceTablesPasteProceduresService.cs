/*
 * Handles pasted procedures: parse the clipboard, clear errors, validate only these rows, prepare
 * with a database name, then save; the database guid can also be cleared.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteProceduresService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportProceduresModel> data);
    List<ImportProceduresModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportProceduresModel> data);
    void ClearErrorsBeforeValidation(BindingList<ImportProceduresModel> data);
    void PrepareDataForSave(BindingList<ImportProceduresModel> data, string databaseName);
    void ClearDatabaseGuid(BindingList<ImportProceduresModel> data);
}
