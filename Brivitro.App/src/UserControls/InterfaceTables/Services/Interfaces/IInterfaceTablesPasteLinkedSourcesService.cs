/*
 * Handles pasted linked sources through the shared parse, clear-errors, validate, prepare and save
 * steps. As with tables, procedures and reports, Validate looks only at its own rows.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteLinkedSourcesService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportLinkedSourcesModel> data);
    List<ImportLinkedSourcesModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportLinkedSourcesModel> data);
    void ClearErrorsBeforeValidation(BindingList<ImportLinkedSourcesModel> data);
    void PrepareDataForSave(BindingList<ImportLinkedSourcesModel> data, string databaseName);
    void ClearDatabaseGuid(BindingList<ImportLinkedSourcesModel> data);
}
