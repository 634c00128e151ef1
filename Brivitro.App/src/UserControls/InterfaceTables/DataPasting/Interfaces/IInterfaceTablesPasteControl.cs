/*
 * Paste control that saves, checks for errors, sets parameters, reports whether custom field data
 * exists and clears the database guid.
 */
namespace Brivitro.App.UserControls.InterfaceTables.DataPasting.Interfaces;

public interface IInterfaceTablesPasteControl
{
    bool Save();
    bool HasErrors();
    void SetParameters();
    bool HasAnyCustomFieldData { get; }
    void ClearDatabaseGuid();
}
