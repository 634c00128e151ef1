/*
 * Import selection control exposing its DBMS grid model, the focused one, a nullable selected
 * database type and an added flag.
 */
using Brivitro.Shared.Enums;
using Brivitro.App.Classes;

namespace Brivitro.App.UserControls.Interfaces;

public interface ISelectImportControl
{
    DBMSGridModel DBMSGridModel { get; }
    SharedDatabaseTypeEnum.DatabaseType? SelectedDatabaseType { get; }
    bool IsDBAdded { get; }
    DBMSGridModel GetFocusedDBMSGridModel();

}
