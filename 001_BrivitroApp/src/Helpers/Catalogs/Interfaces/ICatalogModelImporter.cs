using System.Collections.Generic;
using Brivitro.Import.Models.Catalogs;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Databases;

namespace Brivitro.App.Helpers.Catalogs.Interfaces
{
    /// <summary>
    /// Reads catalog models for a database; isSSLTurnedOff asks for the connection without SSL.
    /// </summary>
    public interface ICatalogModelImporter
    {
        List<CatalogModel> GetCatalogModelsList(DatabaseRow databaseRow, bool isSSLTurnedOff);

        string GetMainObjectType(DatabaseRow databaseRow);
    }
}
