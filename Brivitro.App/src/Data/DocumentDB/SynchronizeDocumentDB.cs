/*
 * Lists the collections of a document database as table-like objects for synchronization, building
 * on the MongoDB synchronizer it derives from. The constructor creates the DocumentDB-specific
 * query commands that Commands returns. GetObjects opens a client, walks each imported database
 * and its user collections, skips unnamed or filtered-out ones, and wraps each remaining
 * collection as a BsonTable of subtype Collection.
 */
using Brivitro.Model.Data.MongoDB;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using static Brivitro.Shared.Enums.SharedObjectSubtypeEnum;

namespace Brivitro.App.Data.DocumentDB
{
    class SynchronizeDocumentDB : Data.MongoDB.SynchronizeMongoDB
    {
        private readonly SynchronizeDocumentDBQueryCommands commands;
        public override SynchronizeDocumentDBQueryCommands Commands
        {
            get
            {
                return commands;
            }
        }
        public SynchronizeDocumentDB(Classes.Synchronize.SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            this.commands = new SynchronizeDocumentDBQueryCommands(synchronizeParameters);
        }

        public override ObjectsSynchronizationResult GetObjects(Brivitro.Import.Models.ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var resultList = new List<ObjectSynchronizationObject>();
            try
            {
                // A null client means no connection could be made, so failure is reported before
                // any database is read.
                var client = Brivitro.Import.Tools.SqlCommands.CommandsWithTimeout.MongoDb(SynchronizeParameters.Connection);
                if (client == null)
                    return new ObjectsSynchronizationResult(false);

                var databaseNames = GetImportedDatabasesNames();

                foreach (var databaseName in databaseNames)
                {
                    var database = GetDatabase(client, databaseName);
                    // A database that cannot be opened is skipped and does not fail the whole
                    // listing.
                    if (database == null)
                        continue;

                    var collectionNames = GetUserCollectionNames(database, null);

                    foreach (var collectionName in collectionNames)
                    {
                        // Collections are filtered with the Table filter type because they are
                        // synchronized as tables.
                        if (string.IsNullOrEmpty(collectionName) || SynchronizeParameters.IsObjectFilteredOut(collectionName, Shared.Enums.FilterObjectTypeEnum.FilterObjectType.Table))
                            continue;

                        var bSonTable = new BsonTable(collectionName, databaseName, SharedObjectTypeEnum.ObjectType.Table, ObjectSubtype.Collection, null);
                        // The wrapper receives the configured database name from the parameters,
                        // while the BsonTable keeps the name of the database the collection was
                        // found in.
                        var objectSynchronization = new ObjectSynchronizationForMongoDBObject(bSonTable, SynchronizeParameters.DatabaseName);
                        resultList.Add(objectSynchronization);
                    }
                }
            }
            catch (Exception ex)
            {
                // The handler is optional, and objects gathered before the exception are discarded
                // either way.
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager, null);

                return new ObjectsSynchronizationResult(false);
            }
            return new ObjectsSynchronizationResult(true, resultList);
        }
    }
}
