/*
 * Declares how to start following objects: a batch of ids or one nullable id. Each call takes a
 * nullable object type and a database class that defaults to Database.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Community.Services
{
    public interface IFollowingService
    {
        void StartFollowingNewObjects(SharedObjectTypeEnum.ObjectType? objectType, IEnumerable<int> objectIds,
            SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.Database);

        void StartFollowingObject(SharedObjectTypeEnum.ObjectType? objectType, int? objectId,
            SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.Database);
    }
}
