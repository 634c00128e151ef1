/*
 * Contract for fetching catalog models for a database row, with SSL optionally turned off, and for
 * naming its main object type.
 */
using System.Collections.Generic;
using Brivitro.Import.Models.Catalogs;
using Brivitro.App.Classes.Synchronize;

namespace Brivitro.App.Helpers.Catalogs.Interfaces
{
    public interface ICatalogModelImporter
    {
        List<CatalogModel> GetCatalogModelsList(DatabaseRow databaseRow, bool isSSLTurnedOff);

        string GetMainObjectType(DatabaseRow databaseRow);
    }
}
