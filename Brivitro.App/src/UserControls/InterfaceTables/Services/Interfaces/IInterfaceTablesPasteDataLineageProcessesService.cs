/*
 * Handles pasted data lineage processes: clipboard text becomes models, errors are cleared, rows
 * are validated against pasted data lineage, then prepared with a database name and saved.
 * ClearDatabaseGuid takes only the rows, unlike the data lineage service.
 */
using Brivitro.App.UserControls.InterfaceTables.Model;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteDataLineageProcessesService : IInterfaceTablesPasteDataBaseService
{
    bool Save(List<ImportDataLineageProcessesModel> data);
    List<ImportDataLineageProcessesModel> GetDataFromClipboard(string clipboardText);
    bool Validate(BindingList<ImportDataLineageProcessesModel> data, List<ImportDataLineageModel> dataLineage);
    void ClearErrorsBeforeValidation(BindingList<ImportDataLineageProcessesModel> data);
    void PrepareDataForSave(BindingList<ImportDataLineageProcessesModel> data, string databaseName);
    void ClearDatabaseGuid(BindingList<ImportDataLineageProcessesModel> data);
}
