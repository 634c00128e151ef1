/*
 * Writes area data to a SQL database: it deletes, renames and moves areas, creates areas and
 * returns their new identity, copies permissions, and adds or removes rows in the area_links table
 * that tie objects to areas. Each command method asks GetCommand for a command matching the
 * calling method, binds named parameters and executes it. Work that must hold together runs in
 * RunTransactionally, which receives the caller's transaction. Link changes either go item by item
 * through the private LinkObjectToArea and UnlinkObjectFromArea overloads or as bulk operations on
 * area_links. The current user from LoginStrategy is written to the created_by and modified_by
 * columns.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces;
using Brivitro.Data.Base.Interfaces.Manipulation.Areas;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Areas
{
    /// <summary>
    /// Generic over the connection type so one implementation can serve any ADO.NET provider whose
    /// connection has a parameterless constructor.
    /// </summary>
    public class AreasCommandsBase<ConnectionType>
        : CommandsBase<ConnectionType>, IAreasCommands
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// The "Manipulation.Areas" group is handed to the base class together with the
        /// configuration, which GetCommand then works from.
        /// </summary>
        public AreasCommandsBase(ConfigurationDataBase configurationData)
            : base(configurationData, "Manipulation.Areas")
        {
        }

        public void DeleteAreas(IEnumerable<int> ids, DbTransaction transaction = null)
        {
            // IDS is a single text parameter made by joining the ids with commas; for example, ids
            // 3, 5 and 8 become "3,5,8".
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddCustomParameter("IDS", string.Join(',', ids))
                .ExecuteNonQueryManaged();
        }

        public void UpdateAreasDomain(List<int> areasIds, int targetDomainId, DbTransaction transaction = null)
        {
            // The method is captured before the lambda because GetCurrentMethod called inside the
            // lambda would name the lambda's method, not UpdateAreasDomain, and GetCommand would
            // then receive the wrong method.
            MethodBase method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddCustomParameter("IDS", string.Join(',', areasIds))
                    .AddParameter("domain_id", targetDomainId)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .ExecuteNonQueryManaged();
            }, transaction);
        }

        public void UpdateAreaParentArea(int areaId, int? parentAreaId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("area_id", areaId)
                .AddParameter("parent_area_id", parentAreaId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public void UpdateAreaWithCustomFields(Brivitro.Data.Base.Commands.Parameters.Types.Area area,
            DbTransaction transaction = null)
        {
            // A null area is ignored, and no command or transaction is created.
            if (area == null)
            {
                return;
            }

            var method = MethodBase.GetCurrentMethod();
            RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(method, internalTransaction)
                    .AddParameter("area_id", area.Id)
                    .AddParameter("title", area.Title)
                    .AddParameter("description", area.Description)
                    .AddParameter("description_plain", area.DescriptionPlain)
                    .AddParameter("erd_link_style", area.ErdLinkStyle)
                    .AddParameter("erd_show_types", area.ErdShowTypes)
                    .AddParameter("erd_show_nullable", area.ErdShowNullable)
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("workflow_status_id", area.WorkflowStatusId);
                // Custom field parameters must be added before ExecuteNonQueryManaged, because the
                // command only carries the parameters bound before it runs.
                SetCustomFieldsForUpdate(command, area, true);

                command.ExecuteNonQueryManaged();
            }, transaction);
        }

        public void AddAreaLinks(DomainAreaLink[] items, DbTransaction transaction = null)
        {
            // A null or empty array returns at once, so no transaction is opened for nothing.
            if (items == null || items.Length == 0)
            {
                return;
            }

            RunTransactionally(internalTransaction =>
            {
                // For each link, OwnerId supplies the object, and the link itself, passed as an
                // ObjectId, supplies the area through its BaseId.
                items.RunTransactionally((x, y) => { LinkObjectToArea(x.OwnerId, x, y); }, internalTransaction);
            }, transaction);
        }

        public void LinkObjectToAreas(IObjectIdAndType data, int[] areasIds, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Plain ids are wrapped as ObjectId so the per-item overload chain can be reused;
                // all items run inside the single outer transaction.
                var areas = areasIds.Select(x => new ObjectId(x)).ToArray();
                areas.RunTransactionally((x, y) => { LinkObjectToArea(data, x, y); }, internalTransaction);
            }, transaction);
        }

        public void UnlinkObjectFromAreas(IObjectIdAndType data, int[] areasIds, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                var areas = areasIds.Select(x => new ObjectId(x)).ToArray();
                areas.RunTransactionally((x, y) => { UnlinkObjectFromArea(data, x, y); }, internalTransaction);
            }, transaction);
        }

        /// <summary>
        /// Swaps the argument order and passes areaId.BaseId, which routes the call to the public
        /// int overload of UnlinkObjectFromArea.
        /// </summary>
        private void UnlinkObjectFromArea(IObjectIdAndType data, ObjectId areaId, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction => { UnlinkObjectFromArea(areaId.BaseId, data, internalTransaction); },
                transaction);
        }

        /// <summary>
        /// Starts the chain for a single link: this overload calls the ObjectId overload, which
        /// unwraps BaseId and calls the int overload that runs the command.
        /// </summary>
        private void LinkObjectToArea(IObjectIdAndType data, ObjectId areaId, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction => { LinkObjectToArea(areaId, data, internalTransaction); },
                transaction);
        }

        private bool LinkObjectToArea(ObjectId areaId, IObjectIdAndType objectIdAndType,
            DbTransaction transaction = null)
        {
            // Passes the bool from the int overload through; callers in this class discard it.
            return LinkObjectToArea(areaId.BaseId, objectIdAndType, transaction);
        }

        public void LinkObjectsToArea(int areaId, ObjectWithIdAndType[] objectsToLink,
            DbTransaction transaction = null)
        {
            // Unlike LinkObjectToAreas, there is no outer RunTransactionally here, so the caller's
            // transaction goes straight to the array extension.
            objectsToLink.RunTransactionally((x, y) => { LinkObjectToArea(areaId, x, y); }, transaction);
        }

        private bool LinkObjectToArea(int areaId, IObjectIdAndType objectIdAndType, DbTransaction transaction = null)
        {
            // Returns true when the insert changes at least one row. Both created_by and
            // modified_by get the current user.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                       .AddParameter("area_id", areaId)
                       .AddParameter("object_id", objectIdAndType.ObjectId)
                       .AddParameter("object_type", objectIdAndType.ObjectType)
                       .AddParameter("modified_by", LoginStrategy.GetUserName())
                       .AddParameter("created_by", LoginStrategy.GetUserName())
                       .ExecuteNonQueryManaged() > 0;
        }

        public bool UnlinkObjectFromArea(int areaId, IObjectIdAndType objectWithIdAndType, DbTransaction transaction = null)
        {
            // Returns true only when at least one matching link row was removed, so false means no
            // link with this area, object and type was found.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
                       .AddParameter("area_id", areaId)
                       .AddParameter("object_id", objectWithIdAndType.ObjectId)
                       .AddParameter("object_type", objectWithIdAndType.ObjectType)
                       .ExecuteNonQueryManaged() > 0;
        }

        public void UnlinkObjectsFromArea(int areaId, IObjectIdAndType[] objectsData, DbTransaction transaction = null)
        {
            objectsData.RunTransactionally((x, y) => { UnlinkObjectFromArea(areaId, x, y); }, transaction);
        }

        public void ProcessSavingDataLinks(int areaId, IEnumerable<ObjectWithLinkForDomainAreaExtended> objectWithLinks,
            DbTransaction transaction = null)
        {
            // Both Where filters are lazy. They run when ToArray is called inside the transaction,
            // and each ToArray enumerates objectWithLinks separately.
            var itemsToDelete = objectWithLinks.Where(x => x.LinkIsForDeleting);
            var itemsToAdd = objectWithLinks.Where(x => x.LinkIsForAdding);

            RunTransactionally(internalTransaction =>
            {
                // New links are inserted before flagged links are deleted, and both steps share
                // one transaction.
                BulkInsertLinks(areaId, itemsToAdd.ToArray(), internalTransaction);
                BulkDeleteLinks(itemsToDelete.ToArray(), internalTransaction);
            }, transaction);
        }

        public void DeleteAreaLinks(IEnumerable<int> domainLinkIDs, DbTransaction transaction = null)
        {
            // Raw link ids are turned into ObjectId values through BaseId so the array overload
            // can do a single bulk delete.
            ObjectId[] linksIds = domainLinkIDs
                .Select(o => new ObjectId()
                {
                    BaseId = o
                }).ToArray();
            DeleteAreaLinks(linksIds, transaction);
        }

        public void DeleteAreaLinks(ObjectId[] linksIds,
            DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Deletes the area_links rows whose area_link_id is among the given BaseId values.
                CreateBulkDeleteOperation<ObjectId>("area_links")
                    .AddInField("area_link_id", typeof(int),
                        x => x.BaseId)
                    .BulkDeleteObjects(linksIds, internalTransaction);
            }, transaction);
        }

        private void BulkInsertLinks(int areaId, ObjectWithLinkForDomainArea[] items,
            DbTransaction transaction = null)
        {
            // Every row gets the areaId parameter, not a value from the item, so one call always
            // links objects to a single area.
            CreateBulkInsertOperation<ObjectWithLinkForDomainArea>("area_links")
                .AddField("area_id", typeof(int),
                    x => areaId)
                .AddField("object_id", typeof(int),
                    x => x.ObjectId)
                .AddField("object_type", typeof(string),
                    x => CustomObjectTypeMapping(x.ObjectTypeEnum, x.ObjectType))
                .AddField("created_by", typeof(string),
                    x => LoginStrategy.GetUserName())
                .AddField("modified_by", typeof(string),
                    x => LoginStrategy.GetUserName())
                .BulkInsertObjects(items, transaction);
        }

        private void BulkDeleteLinks(ObjectWithLinkForDomainArea[] items,
            DbTransaction transaction = null)
        {
            CreateBulkDeleteOperation<ObjectWithLinkForDomainArea>("area_links")
                .AddInField("area_link_id", typeof(int),
                    x => x.ObjectLinkId)
                .BulkDeleteObjects(items, transaction);
        }

        public void UpdateAreaTitle(int areaId, string newTitle, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("area_id", areaId)
                .AddParameter("title", newTitle)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
        }

        public int? InsertContainer(IContainerData containerData, DbTransaction transaction = null)
        {
            // Any container that is not AreaData returns null, and no command is run.
            if (containerData is not AreaData data)
                return null;
            
            var method = MethodBase.GetCurrentMethod();
            return RunTransactionally(internalTransaction =>
            {
                GetCommand(method, internalTransaction)
                    .AddParameter("title", data.Title)
                    .AddParameter("domain_id", data.DomainId)
                    .AddParameter("parent_area_id", data.ParentAreaId)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("workflow_status_id", data.WorkflowStatusId)
                    .ExecuteNonQueryManaged();
                // The identity is read in the same internal transaction, right after the insert,
                // so it belongs to the row just created. That value becomes the method's return.
                return GetIdentity(internalTransaction);
            }, transaction);
        }

        public void UpdateContainerName(int? containerId, DbTransaction transaction = null)
        {
        }

        public void InsertAreaLinks(Model.Data.Common.Objects.LinkedObject[] duplicatedAreaLinks,
            DbTransaction transaction = null)
        {
            // Used for links copied from other areas. Each link's own ParentId decides the target
            // area.
            RunTransactionally(internalTransaction 
                => BulkInsertLinks(duplicatedAreaLinks, internalTransaction), transaction);
        }

        private void BulkInsertLinks(Model.Data.Common.Objects.LinkedObject[] duplicatedAreaLinks, DbTransaction transaction = null)
        {
            // Unlike the other BulkInsertLinks, the area comes from each item's ParentId, and
            // is_important is also copied.
            CreateBulkInsertOperation<Model.Data.Common.Objects.LinkedObject>("area_links")
                .AddField("area_id", typeof(int), x => x.ParentId)
                .AddField("object_id", typeof(int), x => x.LinkedObjectId)
                .AddField("object_type", typeof(string), x => CustomObjectTypeMapping(x.LinkedObjectTypeEnum, x.LinkedObjectType)) 
                .AddField("created_by", typeof(string), x => LoginStrategy.GetUserName())
                .AddField("modified_by", typeof(string), x => LoginStrategy.GetUserName())
                .AddField("is_important", typeof(bool), x => x.IsImportant)
                .BulkInsertObjects(duplicatedAreaLinks, transaction);
        }

        public int? InsertAreaObject(AreaObject areaObject, DbTransaction transaction = null)
        {
            // Captured outside the lambda for the same reason as in UpdateAreasDomain.
            var methodName = MethodBase.GetCurrentMethod();
            return RunTransactionally(internalTransaction =>
            {
                var command = GetCommand(methodName, internalTransaction)
                    .AddParameter("domain_id", areaObject.DomainId)
                    .AddParameter("parent_area_id", areaObject.ParentAreaId)
                    .AddParameter("title", areaObject.Title)
                    .AddParameter("erd_link_style", areaObject.ErdLinkStyle)
                    .AddParameter("erd_show_types", areaObject.ErdShowTypes)
                    .AddParameter("erd_show_nullable", areaObject.ErdShowNullable)
                    .AddParameter("created_by", LoginStrategy.GetUserName())
                    .AddParameter("modified_by", LoginStrategy.GetUserName())
                    .AddParameter("description", areaObject.Description)
                    .AddParameter("description_plain", areaObject.DescriptionPlain)
                    .AddParameter("description_search", areaObject.DescriptionSearch)
                    .AddParameter("workflow_status_id", areaObject.WorkflowStatusId);
                // Custom fields from the area object are bound as extra parameters before the
                // insert runs.
                SetCustomFieldsForInsert(command, areaObject.CustomFields);
                command.ExecuteNonQueryManaged();
                
                // The new area's identity is the return value; callers can pass it to
                // DuplicatePermissions as newAreaId.
                return GetIdentity(internalTransaction);
            }, transaction);
        }

        public void DuplicatePermissions(int copiedAreaId, int newAreaId, DbTransaction transaction = null)
        {
            // object_type is always the Area type string, so this command only reads and writes
            // permissions under the area object type for the two area ids.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
                .AddParameter("copied_area_id", copiedAreaId)
                .AddParameter("new_area_id", newAreaId)
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("object_type", SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Area))
                .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Maps an object type to the text stored in area_links. TableType is written as
        /// UserDefinedType. Any other value uses TypeToString, and when that gives null, the
        /// caller's own string is used instead.
        /// </summary>
        private static string CustomObjectTypeMapping(SharedObjectTypeEnum.ObjectType? objectType, string objectTypeString)
        {
            if (objectType == SharedObjectTypeEnum.ObjectType.TableType)
                return SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.UserDefinedType);
            return SharedObjectTypeEnum.TypeToString(objectType) ?? objectTypeString;
        }
    }
}
