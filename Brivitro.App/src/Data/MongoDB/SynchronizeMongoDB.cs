/*
 * Reads MongoDB databases and imports their collections as tables, working out each table's
 * columns from sample documents. CountObjects counts the user collections in each named database.
 * GetObjects turns each collection that passes the object filter into a table object. GetColumns
 * opens each table row's Schema as a database name and reads the fields from up to SAMPLE_SIZE
 * documents of that collection. Every method reads the Client property once into a local and
 * checks it for null before doing any work.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.MongoDB;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using MongoDB.Bson;
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.MongoDB
{
    /// <summary>
    /// Reads a MongoDB-compatible document database through the MongoDB client. The databases to
    /// import are those named by the documentation (a comma-separated list); each user collection
    /// is a table whose columns are the fields found in a sample of its documents, nested
    /// documents giving nested columns. Document databases have no keys, routines or triggers.
    /// </summary>
    public class SynchronizeMongoDB : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// How many documents of a collection are read to find its fields.
        /// </summary>
        private const int SAMPLE_SIZE = 100;

        /// <summary>
        /// Built once in the constructor from the same parameters as the base class, and only
        /// exposed through Commands.
        /// </summary>
        private readonly SynchronizeDatabaseQueryCommands commands;

        public override SynchronizeDatabaseQueryCommands Commands => commands;

        public SynchronizeMongoDB(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeDatabaseQueryCommands(synchronizeParameters);
        }

        /// <summary>
        /// The databases chosen for import: the documentation's database names, separated by
        /// commas.
        /// </summary>
        protected IEnumerable<string> GetImportedDatabasesNames()
        {
            // A null DatabaseName gives an empty sequence, so counting and listing succeed with
            // nothing found. For example "sales, ,hr,sales" yields "sales" then "hr": entries are
            // trimmed, blanks are dropped and repeats are removed.
            return (SynchronizeParameters.DatabaseName ?? string.Empty)
                .Split(',')
                .Select(name => name.Trim())
                .Where(name => name.Length > 0)
                .Distinct();
        }

        /// <summary>
        /// The database, or null when the client cannot open it.
        /// </summary>
        protected IMongoDatabase GetDatabase(MongoClient client, string databaseName)
        {
            // Only MongoException is turned into null. Callers skip a null database silently, and
            // any other exception reaches the callers' own catch blocks.
            try
            {
                return client.GetDatabase(databaseName);
            }
            catch (MongoException)
            {
                return null;
            }
        }

        /// <summary>
        /// Names of the database's collections (optionally only those the filter selects), without
        /// the system collections.
        /// </summary>
        protected IEnumerable<string> GetUserCollectionNames(IMongoDatabase database, FilterDefinition<BsonDocument> filter)
        {
            // With no filter, options stays null and every collection name is listed.
            var options = filter == null ? null : new ListCollectionNamesOptions { Filter = filter };
            // The names are read into a list before filtering. The "system." prefix test is
            // ordinal and case-sensitive, and the ordinal sort puts "Orders" before "archive"
            // because uppercase letters sort first.
            return database.ListCollectionNames(options).ToList()
                .Where(name => !name.StartsWith("system.", StringComparison.Ordinal))
                .OrderBy(name => name, StringComparer.Ordinal);
        }

        /// <summary>
        /// Each read calls CommandsWithTimeout.MongoDb again. Callers therefore read it once and
        /// must handle a null result.
        /// </summary>
        private MongoClient Client => CommandsWithTimeout.MongoDb(SynchronizeParameters.Connection);

        public override bool CountObjects(ImportQuery query)
        {
            // Only table requests touch the server. Other object types report success with nothing
            // counted.
            if (query.ObjectType != FilterObjectTypeEnum.FilterObjectType.Table)
            {
                return true;
            }

            var client = Client;
            if (client == null)
            {
                return false;
            }

            try
            {
                foreach (var databaseName in GetImportedDatabasesNames())
                {
                    var database = GetDatabase(client, databaseName);
                    if (database != null)
                    {
                        // Counts every user collection in the database before the object filter
                        // that GetObjects applies.
                        ReadCount(SharedObjectTypeEnum.ObjectType.Table, databaseName, GetUserCollectionNames(database, null).Count());
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in any database stops the whole count and reports failure.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return false;
            }

            return true;
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var results = new List<ObjectSynchronizationObject>();
            if (query.ObjectType != FilterObjectTypeEnum.FilterObjectType.Table)
            {
                return new ObjectsSynchronizationResult(true, results);
            }

            var client = Client;
            if (client == null)
            {
                return new ObjectsSynchronizationResult(false);
            }

            try
            {
                foreach (var databaseName in GetImportedDatabasesNames())
                {
                    var database = GetDatabase(client, databaseName);
                    if (database == null)
                    {
                        continue;
                    }

                    foreach (var collectionName in GetUserCollectionNames(database, null))
                    {
                        // Cancellation is checked before each collection. When cancelled, the
                        // tables already gathered are discarded and failure is returned.
                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return new ObjectsSynchronizationResult(false);
                        }

                        if (SynchronizeParameters.IsObjectFilteredOut(collectionName, FilterObjectTypeEnum.FilterObjectType.Table))
                        {
                            continue;
                        }

                        // The database name is passed as the table's second argument. GetColumns
                        // later reads it back as the row's Schema to reopen the database.
                        var table = new BsonTable(collectionName, databaseName, SharedObjectTypeEnum.ObjectType.Table, SharedObjectSubtypeEnum.ObjectSubtype.Collection, null);
                        // This passes the full comma-separated DatabaseName parameter, not the
                        // single database currently being read.
                        results.Add(new ObjectSynchronizationForMongoDBObject(table, SynchronizeParameters.DatabaseName));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, results);
        }

        /// <summary>
        /// The fields of the collections being imported, from a sample of their documents. A
        /// field keeps the first position it was seen at; its type is the BSON type it has in the
        /// most sampled documents; it is nullable unless every sampled document has it with a
        /// value.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            var client = Client;
            if (client == null)
            {
                return new ColumnsSynchronizationResult(false);
            }

            var results = new List<ColumnSynchronizationObject>();
            try
            {
                // A null list is treated as empty, and rows that are not tables are ignored.
                foreach (var table in (objectsToSynchronize ?? Enumerable.Empty<ObjectRow>()).Where(x => x.Type == SharedObjectTypeEnum.ObjectType.Table))
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new ColumnsSynchronizationResult(false);
                    }

                    var database = GetDatabase(client, table.Schema);
                    if (database == null)
                    {
                        continue;
                    }

                    // The filter is empty and there is no sort, so the sample is the first
                    // SAMPLE_SIZE documents in the order the server returns them. An empty
                    // collection yields no documents, and its table gets no columns.
                    var documents = database.GetCollection<BsonDocument>(table.Name).Find(FilterDefinition<BsonDocument>.Empty).Limit(SAMPLE_SIZE).ToList();
                    // One field list is shared by all sampled documents, so a field that appears
                    // in several documents is merged into a single entry.
                    var fields = new List<SampledField>();
                    foreach (var document in documents)
                    {
                        // Top-level fields start at level 1 with an empty parent path.
                        Collect(document, string.Empty, 1, fields);
                    }

                    // Positions restart at 1 for each table and follow the order in which fields
                    // were first seen. A nested field first seen in a later document is therefore
                    // placed after all fields found earlier.
                    int position = 1;
                    foreach (var field in fields)
                    {
                        // Datatype is the type counted most often: 70 Int32 against 30 String
                        // gives Int32. Nullable is set when the field appeared in fewer documents
                        // than were sampled, for example 95 of 100. A nested field is compared
                        // against every sampled document, so it is nullable whenever its parent is
                        // missing from any of them.
                        results.Add(new ColumnSynchronizationObject
                        {
                            DatabaseName = SynchronizeParameters.DatabaseName,
                            TableSchema = table.Schema,
                            TableName = table.Name,
                            TableType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table),
                            Name = field.Name,
                            Path = field.ParentPath,
                            Level = field.Level,
                            Position = position++,
                            Datatype = field.Types.OrderByDescending(pair => pair.Value).First().Key,
                            Nullable = field.Count < documents.Count || field.HasNull
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error on any table discards all column results and reports failure.
                ExceptionHandler?.Handle(ex, ex.Message, errorMessageCaption, ProgressManager);
                return new ColumnsSynchronizationResult(false);
            }

            return new ColumnsSynchronizationResult(true, results);
        }

        /// <summary>
        /// Holds the counts gathered for one field, identified by its parent path and name, across
        /// the sampled documents.
        /// </summary>
        private sealed class SampledField
        {
            public string Name;
            public string ParentPath;
            public int Level;
            /// <summary>
            /// Counts how many sampled elements had this field, including those whose value was
            /// null.
            /// </summary>
            public int Count;
            public bool HasNull;
            /// <summary>
            /// Maps a BsonType name to the number of times the field had that type. Null values are
            /// counted under their own type, so a field that is null in most documents gets that
            /// type as its Datatype.
            /// </summary>
            public readonly Dictionary<string, int> Types = new Dictionary<string, int>();
        }

        /// <summary>
        /// Adds the document's fields (and the fields of its nested documents, one level deeper)
        /// to the list in the order they are first seen.
        /// </summary>
        private static void Collect(BsonDocument document, string parentPath, int level, List<SampledField> fields)
        {
            foreach (var element in document.Elements)
            {
                // Builds the dotted path passed down to nested documents. A field "geo" inside
                // "address" is stored with ParentPath "address", and its own children get
                // "address.geo".
                var path = string.IsNullOrEmpty(parentPath) ? element.Name : parentPath + "." + element.Name;
                // A linear search over all fields collected so far, so the work grows with the
                // number of distinct fields times the number of elements.
                var field = fields.FirstOrDefault(x => x.ParentPath == parentPath && x.Name == element.Name);
                if (field == null)
                {
                    field = new SampledField { Name = element.Name, ParentPath = parentPath, Level = level };
                    fields.Add(field);
                }

                field.Count++;
                field.HasNull |= element.Value.IsBsonNull;
                var type = element.Value.BsonType.ToString();
                field.Types[type] = field.Types.TryGetValue(type, out var seen) ? seen + 1 : 1;

                // Only embedded documents are walked, one level deeper each time. Arrays,
                // including arrays of documents, add no nested columns.
                if (element.Value is BsonDocument nested)
                {
                    Collect(nested, path, level + 1, fields);
                }
            }
        }

        /// <summary>
        /// This override and the ones below return success with empty results without creating a
        /// client or contacting the server.
        /// </summary>
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }

        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }
    }
}
