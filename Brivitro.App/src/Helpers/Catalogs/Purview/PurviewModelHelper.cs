/*
 * Imports catalog models from Purview. It obtains a connection, lists the entity definitions for
 * the service type in Param6, and builds one CatalogModel per entity. Each model's attributes are
 * gathered from the entity together with its super types. Param7 names the main object type, which
 * is skipped here and removed from stored models during the merge in CatalogsHelper.
 */
using Azure.Analytics.Purview.DataMap;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Helpers.Catalogs.Interfaces;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Helpers.Catalogs.Purview;
using Brivitro.Import.Models.Catalogs;
using Brivitro.Model.Data.Catalogs;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.Catalogs.Purview;

public class PurviewModelHelper : ICatalogModelImporter
{
    public List<CatalogModel> GetCatalogModelsList(DatabaseRow databaseRow, bool isSSLTurnedOff)
    {
        var connection = GetConnection(databaseRow);
        // A failed connection or a non-Purview connection yields an empty list instead of an
        // error.
        if (!(connection is PurviewConnectionObject))
        {
            return new List<CatalogModel>();
        }

        var restEntitiesDef = PurviewConnectionHelper.GetEntitiesForServiceType(databaseRow.Param6, connection);
        if (restEntitiesDef.IsNullOrEmpty())
        {
            return new List<CatalogModel>();
        }

        var models = new List<CatalogModel>();

        foreach (var entity in restEntitiesDef)
        {
            // The main object type is excluded from the models.
            if (entity.Name == databaseRow.Param7) continue;

            var entities = PurviewConnectionHelper.GetSuperTypes(entity.SuperTypes.ToList(), connection);
            var objectType = CatalogsHelper.GetMatchingObjectType(entity.Name);
            // The entity is added after its super types, so attributes are collected from the
            // whole inheritance chain.
            entities.Add(entity);
            var attributes = PurviewAttributesHelper.GetAttributes(entities, connection);

            models.Add(new CatalogModel(entity, objectType, attributes));
        }

        return models;
    }

    public string GetMainObjectType(DatabaseRow databaseRow)
    {
        return databaseRow.Param7;
    }

    private object GetConnection(DatabaseRow databaseRow)
    {
        if (databaseRow.Connection != null && databaseRow.Connection is PurviewConnectionObject)
        {
            return databaseRow.Connection;
        }

        // An existing Purview connection is reused. Otherwise a new one is attempted as an agent
        // action, and on failure null is returned, which the caller turns into an empty list.
        var result = databaseRow.TryConnection(null, isAgentAction: true);
        return result.IsSuccess ? result.Connection : null;
    }

}
