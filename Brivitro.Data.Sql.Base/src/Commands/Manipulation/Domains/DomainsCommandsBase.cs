/*
 * Creates and removes rows in the domain_links table that tie objects to domains, either one
 * parameterised command per object or as bulk inserts and deletes. Each public method wraps its
 * work in RunTransactionally with the caller's optional transaction and hands the inner
 * transaction down, so nested and per-item calls share one transaction. Per-item helpers call the
 * int-first LinkObjectToDomain and UnlinkObjectFromDomain overloads, which issue the actual
 * commands. Bulk inserts map object types through CustomObjectTypeMapping; the single-row commands
 * pass ObjectType unmapped.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Domains;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Domains;

public class DomainsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDomainsCommands
    where ConnectionType : DbConnection, new()
{
    public DomainsCommandsBase(ConfigurationDataBase configurationData)
        : base(configurationData, "Manipulation.Domains")
    {
    }

    public void LinkObjectToDomains(IObjectIdAndType data, int[] domainsIds, DbTransaction transaction = null)
    {
        // The outer RunTransactionally supplies one transaction that every per-domain link below
        // runs in.
        RunTransactionally(internalTransaction =>
        {
            // Domain ids are wrapped as ObjectId so the per-item RunTransactionally overload can
            // take them; LinkObjectToDomain unwraps them again through BaseId.
            var parameters = domainsIds.Select(x => new ObjectId(x)).ToArray();
            RunTransactionally(
                (x, y) => LinkObjectToDomain(data, x, y),
                parameters,
                internalTransaction);
        }, transaction);
    }

    /// <summary>
    /// Adapts the per-item callback signature to the int-based overload that runs the command.
    /// </summary>
    private void LinkObjectToDomain(IObjectIdAndType data, ObjectId domainId, DbTransaction transaction = null)
    {
        RunTransactionally(
            internalTransaction => LinkObjectToDomain(domainId.BaseId, data, internalTransaction),
            transaction);
    }

    public void UnlinkObjectFromDomains(IObjectIdAndType data, int[] domainsIds, DbTransaction transaction = null)
    {
        RunTransactionally(internalTransaction =>
        {
            var parameters = domainsIds.Select(x => new ObjectId(x)).ToArray();
            RunTransactionally(
                (x, y) => UnlinkObjectFromDomain(data, x, y),
                parameters,
                internalTransaction);
        }, transaction);
    }

    private void UnlinkObjectFromDomain(IObjectIdAndType data, ObjectId domainId, DbTransaction transaction = null)
    {
        RunTransactionally(
            internalTransaction => UnlinkObjectFromDomain(domainId.BaseId, data, internalTransaction),
            transaction);
    }

    public void ProcessSavingDataLinks(int domainId, IEnumerable<ObjectWithLinkForDomainAreaExtended> objectWithLinks, DbTransaction transaction = null)
    {
        // Both queries are lazy and run only at the ToArray calls inside the transaction; an item
        // with both flags set would be inserted and deleted.
        var itemsToDelete = objectWithLinks.Where(x => x.LinkIsForDeleting);
        var itemsToAdd = objectWithLinks.Where(x => x.LinkIsForAdding);

        RunTransactionally(internalTransaction =>
        {
            // Inserts run before deletes, within the same transaction.
            BulkInsertLinks(domainId, itemsToAdd.ToArray(), internalTransaction);
            BulkDeleteLinks(itemsToDelete.ToArray(), internalTransaction);
        }, transaction);
    }

    /// <summary>
    /// Every row gets the domain passed in rather than a per-item value; created_by and modified_by
    /// are read from LoginStrategy once per row.
    /// </summary>
    private void BulkInsertLinks(int domainId, ObjectWithLinkForDomainArea[] items, DbTransaction transaction = null)
    {
        CreateBulkInsertOperation<ObjectWithLinkForDomainArea>("domain_links")
            .AddField("domain_id", typeof(int), x => domainId)
            .AddField("object_id", typeof(int), x => x.ObjectId)
            .AddField("object_type", typeof(string), x => CustomObjectTypeMapping(x.ObjectTypeEnum, x.ObjectType))
            .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
            .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
            .BulkInsertObjects(items, transaction);
    }

    /// <summary>
    /// Unlike the overload above, the domain comes from each item's ParentId, so one call can link
    /// to many domains.
    /// </summary>
    private void BulkInsertLinks(LinkedObject[] items, DbTransaction transaction = null)
    {
        CreateBulkInsertOperation<LinkedObject>("domain_links")
            .AddField("domain_id", typeof(int), x => x.ParentId)
            .AddField("object_id", typeof(int), x => x.LinkedObjectId)
            .AddField("object_type", typeof(string), x => CustomObjectTypeMapping(x.LinkedObjectTypeEnum, x.LinkedObjectType))
            .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
            .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
            .BulkInsertObjects(items, transaction);
    }

    private void BulkDeleteLinks(ObjectWithLinkForDomainArea[] items, DbTransaction transaction = null)
    {
        // Deletes by link id alone, so the domain and object fields of each item are not used.
        CreateBulkDeleteOperation<ObjectWithLinkForDomainArea>("domain_links")
            .AddInField("domain_link_id", typeof(int), x => x.ObjectLinkId)
            .BulkDeleteObjects(items, transaction);
    }

    public void InsertDomainLinks(LinkedObject[] domainLinks, DbTransaction transaction = null)
    {
        RunTransactionally(internalTransaction => BulkInsertLinks(domainLinks, internalTransaction), transaction);
    }

    public void LinkObjectsToDomain(int domainId, ObjectWithIdAndType[] objectsToLink, DbTransaction transaction = null)
    {
        // The explicit type argument lets the ObjectWithIdAndType array be passed where
        // IObjectIdAndType items are expected; each object is linked by its own command.
        RunTransactionally<IObjectIdAndType>(
            (x, y) => LinkObjectToDomain(domainId, x, y),
            objectsToLink,
            transaction);
    }

    private bool LinkObjectToDomain(int domainId, IObjectIdAndType objectIdAndType, DbTransaction transaction = null)
    {
        // The command is chosen by passing the running method's MethodInfo to GetCommand. Returns
        // true when at least one row was affected.
        return GetCommand(
                MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("domain_id", domainId)
                .AddParameter("object_id", objectIdAndType.ObjectId)
                .AddParameter("object_type", objectIdAndType.ObjectType)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged() > 0;
    }

    public bool UnlinkObjectFromDomain(int domainId, IObjectIdAndType objectData, DbTransaction transaction = null)
    {
        // Like the link command, the command is looked up from this method's MethodInfo; true
        // means at least one row was affected.
        return GetCommand(
                MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("domain_id", domainId)
                .AddParameter("object_id", objectData.ObjectId)
                .AddParameter("object_type", objectData.ObjectType)
                .ExecuteNonQueryManaged() > 0;
    }

    /// <summary>
    /// A File type is stored as the IndexAlias type string. Any other type is converted with
    /// TypeToString, and if that yields null the raw string is used, so an item with no enum value
    /// keeps its own type text.
    /// </summary>
    private static string CustomObjectTypeMapping(SharedObjectTypeEnum.ObjectType? objectType, string objectTypeString) => objectType == SharedObjectTypeEnum.ObjectType.File
        ? SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.IndexAlias)
        : SharedObjectTypeEnum.TypeToString(objectType) ?? objectTypeString;
}
