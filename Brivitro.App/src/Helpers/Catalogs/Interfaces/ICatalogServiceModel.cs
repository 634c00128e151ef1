/*
 * Contract exposing a main object type code and a list of catalog models.
 */
using System.Collections.Generic;

namespace Brivitro.App.Helpers.Catalogs.Interfaces
{
    public interface ICatalogServiceModel
    {
        string MainObjectTypeCode { get; }
        List<Brivitro.Import.Models.Catalogs.CatalogModel> GetModel();
    }
}
