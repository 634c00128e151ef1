/*
 * Caches parsed SQL statements and metadata lookups for data lineage: tables, columns, functions,
 * parameters, databases and linked sources, each held in its own concurrent dictionary and loaded
 * on first request through the unit of work. Parse results are stored under both the object row
 * and the (object type, object id) pair. The public parse methods catch every exception and return
 * it inside a ParsingResultExtended. Metadata getters use GetOrAdd with loaders that write to the
 * optional text writer only when they hit the repository. Nothing in this class clears cached
 * entries except RemoveParsedData. CancelParsing makes every later parse return nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using static Brivitro.App.StaticData;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Error;

namespace Brivitro.App.UserControls.DataLineage
{
    public class DataLineageCache
    {
        /// <summary>
        /// Resolved once in the constructor and used by every loader in this class, so all caches
        /// of one instance read from the same source.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Only CancelParsing sets this, and nothing clears it. ParseData checks it only before it
        /// starts, so parses already running still finish.
        /// </summary>
        private bool isParsingCancelled;
        public bool IsParsingCancelled => isParsingCancelled;

        /// <summary>
        /// Keyed by object type and id. With saveInCacheEvenIfNotParsed this can hold a null list,
        /// so a failed object is not reparsed. Its later lookups return a result with null
        /// statements.
        /// </summary>
        private readonly ConcurrentDictionary<
            (SharedObjectTypeEnum.ObjectType objectType, int? objectId), List<IStatement>>
            dataCacheForObjectIds = new();
        
        /// <summary>
        /// Only successful parses are stored here, so values are never null. GetDataIfCached reads
        /// only this dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<
            Brivitro.Import.Models.ObjectRow, List<IStatement>>
            dataCacheForObjectRows = new();

        /// <summary>
        /// Full table list per database id. GetTablesObjects and GetTableObjects fill and share it,
        /// and LoadTableObject searches it before going to the repository.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<TableObject>>
            dataCacheForTableObjectsByDb = new();

        /// <summary>
        /// Procedures of a database, stored as BaseDataObject. GetFunctionObjects fills it, and
        /// LoadFunctionObject searches it for a single id.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<BaseDataObject>>
            dataCacheForProcedureObjectsByDb = new();

        /// <summary>
        /// Filled through LoadTableObject, which can return an instance taken from the per-database
        /// lists. This is separate from tablesCacheById, so the same id can map to different
        /// instances in the two.
        /// </summary>
        private readonly ConcurrentDictionary<int, TableObject>
            dataCacheForTableObjectsById = new();

        private readonly ConcurrentDictionary<int, ProcedureObject>
            dataCacheForProcedureObjectsById = new();

        private readonly ConcurrentDictionary<int, List<ParameterRow>>
            dataCacheForParametersByFunctionId = new();

        private readonly ConcurrentDictionary<int, LinkedSourceObject>
            dataCacheForLinkedSourceObjectsById = new();

        /// <summary>
        /// Filled only by GetTable, which always loads from the repository and ignores the
        /// per-database lists.
        /// </summary>
        private readonly ConcurrentDictionary<int, TableObject>
            tablesCacheById = new();
        
        /// <summary>
        /// Holds every column of a table, deleted ones included. GetTableColumns filters deleted
        /// columns on each call, so one cached list serves both modes.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<ColumnObject>>
            dataCacheForColumnsByTableId = new();

        /// <summary>
        /// The key includes the host, so the same name with a null host and with a given host are
        /// two separate entries.
        /// </summary>
        private readonly ConcurrentDictionary<(string name, string? host), List<DocumentationObject>>
            databasesCacheByNameHost = new();
        
        private readonly ConcurrentDictionary<int, DocumentationObject>
            databasesCacheById = new();
        
        private readonly ConcurrentDictionary<int, List<LinkedSourceObjectWithoutDescription>>
            linkedSourcesCacheById = new();
        
        /// <summary>
        /// Without an argument the cache falls back to StaticData.UnitOfWork.
        /// </summary>
        public DataLineageCache(IUnitOfWork unitOfWork = null)
        {
            this.unitOfWork = unitOfWork ?? StaticData.UnitOfWork;
        }

        public void CancelParsing()
        {
            this.isParsingCancelled = true;
        }

        /// <summary>
        /// Looks only at the row cache and never parses, so a row known only through its type and
        /// id still returns null here.
        /// </summary>
        public List<IStatement> GetDataIfCached(Brivitro.Import.Models.ObjectRow objectRow)
        {
            if (this.dataCacheForObjectRows.TryGetValue(objectRow, out List<IStatement> statements))
            {
                return statements;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Order: null row returns null, then the row cache, then the type/id cache, then a fresh
        /// parse. The type/id lookup needs a Type and an ObjectId above zero. Any exception,
        /// including ones ParseData rethrows, comes back as a result carrying the exception instead
        /// of propagating.
        /// </summary>
        public ParsingResultExtended GetParsedData(Brivitro.Import.Models.ObjectRow objectRow, SqlLanguage sqlLanguage, bool saveInCacheEvenIfNotParsed = false)
        {
            try
            {
                if (objectRow == null)
                {
                    return null;
                }

                if (this.dataCacheForObjectRows.TryGetValue(objectRow, out List<IStatement> cachedStatements))
                {
                    // return data from objects cache
                    return new ParsingResultExtended(cachedStatements);
                }
                // A hit here does not copy the statements into the row cache, so later calls for
                // this row take this second lookup again.
                if(objectRow.Type.HasValue && objectRow.ObjectId>0 && dataCacheForObjectIds.TryGetValue((objectRow.Type.Value, objectRow.ObjectId), out cachedStatements))
                {
                    // return from cache of parsed objects with object type and object id if object was saved earlier
                    return new ParsingResultExtended(cachedStatements);
                }

                string script = objectRow.Definition;
                string objectInfoMessage = $"object [{SharedObjectTypeEnum.TypeToString(objectRow.Type)}] " +
                    $"with id [{objectRow.ObjectId}] ({objectRow.DisplayName})";
                (List<IStatement> statements, IReadOnlyList<SyntaxError> errors) = ParseIfPossible(script, objectRow.Type, sqlLanguage, objectInfoMessage);

                // Stores the outcome even when statements is null, only under the type/id key.
                // Example: a procedure of type P with id 7 under Redshift gives (null, null),
                // which is cached under (P, 7), so the next call returns a null-statement result
                // without reparsing.
                if (saveInCacheEvenIfNotParsed)
                {
                    if (objectRow.Type.HasValue && objectRow.ObjectId > 0)
                    {
                        // add to statements cache with object type and object id
                        this.dataCacheForObjectIds[(objectRow.Type.Value, objectRow.ObjectId)] = statements;
                    }
                }
                // A failed parse is never put in the row cache, so with the flag off the same row
                // is parsed again on every call.
                if (statements != null)
                {
                    // successful parsing, add to cache
                    this.dataCacheForObjectRows[objectRow] = statements;
                    if(objectRow.Type.HasValue && objectRow.ObjectId>0)
                    {
                        // add to statements cache with object type and object id
                        this.dataCacheForObjectIds[(objectRow.Type.Value, objectRow.ObjectId)] = statements;
                    }
                }

                // Errors become a list copy; when ParseData failed, both statements and errors are
                // null.
                return new ParsingResultExtended(statements, errors?.ToList());
            }
            catch (Exception ex)
            {
                return new ParsingResultExtended(null, null, ex);
            }
        }

        /// <summary>
        /// Both keys must be removed. Otherwise GetParsedData would still find the statements
        /// through the type/id cache and never reparse the row.
        /// </summary>
        public void RemoveParsedData(Brivitro.Import.Models.ObjectRow objectRow)
        {
            if (objectRow == null)
            {
                return;
            }
            this.dataCacheForObjectRows.Remove(objectRow, out _);
            if(objectRow.Type.HasValue && objectRow.ObjectId>0)
            {
                this.dataCacheForObjectIds.Remove((objectRow.Type.Value, objectRow.ObjectId), out _);
            }
        }

        /// <summary>
        /// Procedure-like objects under Redshift get (null, null) without any parse and without a
        /// log entry. Callers treat that as a failure.
        /// </summary>
        private (List<IStatement>, IReadOnlyList<SyntaxError>) ParseIfPossible(string script, SharedObjectTypeEnum.ObjectType? objectType, SqlLanguage lang, string objectInfoMessage)
        {
            if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
            {
                // stored procedures cannot be parsed for Redshift
                return lang == SqlLanguage.Redshift ? (null, null) : ParseData(lang, script, objectInfoMessage);
            }
            // functions can be use in queries that need parsing
            return ParseData(lang, script, objectInfoMessage);
        }
        /// <summary>
        /// The result of this overload is never cached, so each call parses the script again. Null
        /// or empty scripts return null instead of a result object.
        /// </summary>
        public ParsingResultExtended GetParsedData(string script, SqlLanguage sqlLanguage)
        {
            try
            {
                if (String.IsNullOrEmpty(script))
                {
                    return null;
                }

                // The log label keeps the first 50 characters of the trimmed script and appends
                // "...". A 120-character script logs 50 characters plus "...", and a 10-character
                // one still gets "..." appended.
                string shortenedScript = new string(script.Trim().Take(50).ToArray()) + "...";
                string objectInfoMessage = "script " + shortenedScript + " ";
                (List<IStatement> statements, IReadOnlyList<SyntaxError> errors) = ParseData(sqlLanguage, script, objectInfoMessage);
                return new ParsingResultExtended(statements, errors?.ToList());
            }
            catch (Exception ex)
            {
                return new ParsingResultExtended(null, null, ex);
            }
        }

        /// <summary>
        /// The id cache is checked before the language is resolved, so a cached object is returned
        /// even when dbType has no SQL language. An uncached object with an unknown dbType returns
        /// null.
        /// </summary>
        public ParsingResultExtended GetParsedData(SharedObjectTypeEnum.ObjectType objectType, int objectId, string script, SharedDatabaseTypeEnum.DatabaseType? dbType)
        {
            try
            {
                if (this.dataCacheForObjectIds.TryGetValue((objectType, objectId), out List<IStatement> cachedStatements))
                {
                    return new ParsingResultExtended(cachedStatements);
                }

                SqlLanguage? sqlLanguage = DataFlowHelper.GetSqlLanguage(dbType);
                if (!sqlLanguage.HasValue)
                {
                    return null;
                }
                string objectInfoMessage = $"object [{SharedObjectTypeEnum.TypeToString(objectType)}] with id [{objectId}]";
                (List<IStatement> statements, IReadOnlyList<SyntaxError> errors) = 
                    ParseIfPossible(script, objectType, sqlLanguage.Value, objectInfoMessage);
                // Only successful parses are cached here. Unlike the row overload, there is no
                // option to cache a failure.
                if (statements != null)
                {
                    this.dataCacheForObjectIds[(objectType, objectId)] = statements;
                }

                return new ParsingResultExtended(statements, errors?.ToList());
            }
            catch (Exception ex)
            {
                return new ParsingResultExtended(null, null, ex);
            }
        }

        /// <summary>
        /// Shared parse routine for all overloads. It returns (null, null) when parsing is
        /// cancelled, when the script is empty, or when the parser yields no statements. In those
        /// cases any syntax errors are discarded.
        /// </summary>
        private (List<IStatement>, IReadOnlyList<SyntaxError>) ParseData(
            SqlLanguage sqlLanguage,
            string script, string objectInfoMessage)
        {
            // Checked before a log writer is taken, so cancelled or empty requests leave no log
            // lines.
            if (this.IsParsingCancelled || string.IsNullOrEmpty(script))
            {
                return (null, null);
            }
            // The writer is handed back in the finally block on every path, including the rethrow
            // below.
            LineageLoggerManager.TextWriterWrapper textWriter = LineageLoggerManager.GetLogWriter();
            try
            {
                SqlInterpreter parser = new(script, textWriter.Writer, sqlLanguage);
                // The error list reference is taken before TimedParse runs and is returned with
                // the statements on success.
                var errors = parser.GetErrors();
                textWriter.Writer.WriteLine("Parsing " + objectInfoMessage);
                List<IStatement> statements = SQLParserHelper.TimedParse(parser);
                // An empty statement list counts as a failure, just like null, so callers never
                // cache an empty list.
                if (statements == null || statements.Count < 1)
                {
                    textWriter.Writer.WriteLine("Failed parsing " + objectInfoMessage);
                    return (null, null);
                }
                else
                {
                    textWriter.Writer.WriteLine("Finished parsing " + objectInfoMessage);
                    return (statements, errors); // successful
                }
            }
            catch (Exception ex)
            {
                textWriter.Writer.WriteLine($"Exception during parsing {objectInfoMessage} ({ex.Message})");
                // Rethrown after logging; each public GetParsedData catches it and wraps it in
                // ParsingResultExtended.
                throw;
            }
            finally
            {
                LineageLoggerManager.StopUsingLogWriter(textWriter);
            }
        }

        /// <summary>
        /// The loader runs only on a cache miss, so the log line appears once per table. As with
        /// any ConcurrentDictionary.GetOrAdd, concurrent first calls may run the loader more than
        /// once.
        /// </summary>
        public List<ColumnObject> GetTableColumns(int tableId, LineageLoggerManager.TextWriterWrapper textWriter, bool includeDeleted = false)
        {
            List<ColumnObject> cachedColumns = this.dataCacheForColumnsByTableId.GetOrAdd(tableId,
                x =>
                {
                    textWriter?.WriteLine($"Cache: loading columns for table with id {tableId}");
                    return this.unitOfWork.Column.GetDataByTable(x);
                });
            if (includeDeleted)
            {
                return cachedColumns;
            }
            else
            {
                // Each call builds a new filtered list, so callers get a copy without deleted
                // columns, never the cached list itself.
                return cachedColumns.Where(x => SynchronizeStateEnum.DBStringToState(x.Status) != SynchronizeStateEnum.SynchronizeState.Deleted)
                                    .ToList();
            }
        }

        /// <summary>
        /// Returns the first match after the schema rules of GetTablesObjects, or null when no
        /// table matches.
        /// </summary>
        public TableObject GetTableObject(int databaseId, string name, string schema, string defaultSchema, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            return GetTablesObjects(databaseId, name, schema, defaultSchema, textWriter).FirstOrDefault();
        }

        /// <summary>
        /// Name matching ignores case. An explicit schema filters strictly and may leave nothing. A
        /// default schema only narrows the list when it matches something. Example: with dbo.Orders
        /// and sales.Orders, schema empty and default "dbo" gives [dbo.Orders]. Default "hr" keeps
        /// both.
        /// </summary>
        public List<TableObject> GetTablesObjects(int databaseId, string name, string schema, string defaultSchema, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            List<TableObject> tableObjects = this.dataCacheForTableObjectsByDb.GetOrAdd(databaseId,
                x =>
                {
                    textWriter?.WriteLine($"Cache: loading tables for database with id {databaseId}");
                     return this.unitOfWork.Table.GetObjectsByDatabaseExtended(x);
                })
                .Where(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))
                .ToList();

            // No name match returns a new empty list, never null.
            if (!tableObjects.Any())
            {
                return new List<TableObject>();
            }
            if (!string.IsNullOrEmpty(schema))
            {
                tableObjects = tableObjects.Where(x => string.Equals(x.Schema, schema, StringComparison.OrdinalIgnoreCase))
                                           .ToList();
            }
            else if(!string.IsNullOrEmpty(defaultSchema))
            {
                IEnumerable<TableObject> tablesForSchema = 
                    tableObjects.Where(x => string.Equals(x.Schema, defaultSchema, StringComparison.OrdinalIgnoreCase));
                // Falls back to all name matches when the default schema matches none, so an
                // unqualified name can still resolve in another schema.
                if(tablesForSchema.Any())
                {
                    tableObjects = tablesForSchema.ToList();
                }
            }
            return tableObjects;
        }

        /// <summary>
        /// Fills dataCacheForTableObjectsById through LoadTableObject, reusing any per-database
        /// list already loaded.
        /// </summary>
        public TableObject GetTableObject(int tableId, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            return this.dataCacheForTableObjectsById.GetOrAdd(tableId,
                x =>
                {
                     return LoadTableObject(x, textWriter);
                });
        }

        /// <summary>
        /// Searches every cached per-database list before asking the repository. A table fetched
        /// here is not added to those lists.
        /// </summary>
        private TableObject LoadTableObject(int tableId, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            TableObject tableObject = dataCacheForTableObjectsByDb.Values.SelectMany(x => x)
                                     .FirstOrDefault(x => x.Id == tableId);
            if (tableObject == null)
            {
                textWriter?.WriteLine($"Cache: loading table with id {tableId}");
                tableObject = this.unitOfWork.Table.GetDataById(tableId);
            }
            return tableObject;
        }

        /// <summary>
        /// Returns the cached list itself, loading all tables of the database on first use.
        /// </summary>
        public IEnumerable<TableObject> GetTableObjects(int databaseId, LineageLoggerManager.TextWriterWrapper textWriter = null)
        {
            return this.dataCacheForTableObjectsByDb.GetOrAdd(databaseId,
                x =>
                {
                    textWriter?.WriteLine($"Cache: loading tables for database with id {databaseId}");
                    return this.unitOfWork.Table.GetObjectsByDatabaseExtended(x);
                });
        }

        /// <summary>
        /// Cached per (name, host) pair, so each distinct host value triggers its own repository
        /// call.
        /// </summary>
        public List<DocumentationObject> GetDatabases(string name, string host, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            return this.databasesCacheByNameHost.GetOrAdd((name, host),
                x =>
                {
                    textWriter?.WriteLine($"Cache: loading databases with name " + name);
                    return this.unitOfWork.Database.GetDataByName(name, host);
                });
        }
        
        public DocumentationObject GetDatabase(int databaseId, LineageLoggerManager.TextWriterWrapper textWriter = null)
        {
            return this.databasesCacheById.GetOrAdd(databaseId,
                x =>
                {
                    textWriter?.WriteLine($"Cache: loading database with id {databaseId}");
                    return this.unitOfWork.Database.GetDataById(databaseId);
                });
        }
        
        /// <summary>
        /// Linked sources are cached per database id, not per linked source.
        /// </summary>
        public List<LinkedSourceObjectWithoutDescription> GetLinkedSources(int databaseId, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            return this.linkedSourcesCacheById.GetOrAdd(databaseId,
                x =>
                {
                    textWriter?.WriteLine($"Cache: loading linked sources for database with id: {databaseId}");
                    return this.unitOfWork.LinkedSources.GetLinkedSourcesByDatabaseWithoutDescription(databaseId);
                });
        }

        public TableObject GetTable(int tableId, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            return this.tablesCacheById.GetOrAdd(tableId,
                x =>
                {
                    textWriter?.WriteLine($"Cache: loading table with id: {tableId}");
                    return this.unitOfWork.Table.GetDataById(tableId);
                });
        }

        /// <summary>
        /// A null, zero or negative id returns null without touching the cache or the repository.
        /// </summary>
        public LinkedSourceObject GetLinkedSource(int? linkedSourceId, LineageLoggerManager.TextWriterWrapper textWriter = null)
        {
            LinkedSourceObject linkedSource = null;
            if(linkedSourceId.HasValue && linkedSourceId.Value > 0)
            {
                linkedSource = this.dataCacheForLinkedSourceObjectsById.GetOrAdd(linkedSourceId.Value,
                    x =>
                    {
                        textWriter?.WriteLine($"Cache: loading linked source with id: {linkedSourceId}");
                        return this.unitOfWork.LinkedSources.GetLinkedSource(x);
                    });
            }
            return linkedSource;
        }
        /// <summary>
        /// On a hit in the per-database lists, this builds a new ProcedureObject from the listed
        /// base fields. Any ProcedureObject member not copied keeps its default. On a miss, the
        /// full object comes from the repository.
        /// </summary>
        private ProcedureObject LoadFunctionObject(int functionId, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            BaseDataObject functionObject = dataCacheForProcedureObjectsByDb.Values.SelectMany(x => x)
                                     .FirstOrDefault(x => x.Id == functionId);
            if (functionObject == null)
            {
                textWriter?.WriteLine($"Cache: loading function with id: {functionId}");
                return this.unitOfWork.Procedure.GetDataById(functionId);
            }
            {
                var result = new ProcedureObject
                {
                    Id = functionObject.Id,
                    Schema = functionObject.Schema,
                    Name = functionObject.Name,
                    Title = functionObject.Title,
                    DatabaseId = functionObject.DatabaseId,
                    Description = functionObject.Description,
                    ObjectType = functionObject.ObjectType,
                    SynchronizationDate = functionObject.SynchronizationDate,
                    Status = functionObject.Status,
                    Definition = functionObject.Definition,
                    DbmsLastModificationDate = functionObject.DbmsLastModificationDate,
                    DbmsCreationDate = functionObject.DbmsCreationDate,
                    ExternalId = functionObject.ExternalId
                };
                return result;
            }
        }
        /// <summary>
        /// The first result for an id, whether copied or loaded, stays cached for the life of this
        /// instance.
        /// </summary>
        public ProcedureObject GetFunctionObject(int functionId, LineageLoggerManager.TextWriterWrapper textWriter)
        {
                        return this.dataCacheForProcedureObjectsById.GetOrAdd(functionId,
                x =>
                {
                     return LoadFunctionObject(x, textWriter);
                });
        }

        /// <summary>
        /// Returns the first function left after the schema rules of GetFunctionObjects, or null.
        /// </summary>
        public BaseDataObject GetFunctionObject(int databaseId, string name, string schema, string defaultSchema, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            return GetFunctionObjects(databaseId, name, schema, defaultSchema, textWriter).FirstOrDefault();
        }

        /// <summary>
        /// Same name and schema rules as GetTablesObjects, plus a final step that prefers
        /// schema-less functions when no schema was given. Example: dbo.f and a schema-less f with
        /// default "dbo" gives [dbo.f]; the last step finds no schema-less entry in that list and
        /// keeps it. With default "hr" both stay, then the last step narrows them to [f].
        /// </summary>
        public List<BaseDataObject> GetFunctionObjects(int databaseId, string name, string schema, string defaultSchema, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            List<BaseDataObject> functionObjects = this.dataCacheForProcedureObjectsByDb.GetOrAdd(databaseId,
                x =>
                {
                    textWriter?.WriteLine($"Cache: loading functions for database with id: {x}");
                    // Procedures are cast to BaseDataObject so the per-database cache can be
                    // searched by LoadFunctionObject.
                    return this.unitOfWork.Procedure.GetProceduresByDatabase(x)
                                                    .Cast<BaseDataObject>()
                                                    .ToList();
                })
                .Where(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))
                .ToList();

            if (!functionObjects.Any())
            {
                return new List<BaseDataObject>();
            }
            if (!string.IsNullOrEmpty(schema))
            {
                functionObjects = functionObjects.Where(x => string.Equals(x.Schema, schema, StringComparison.OrdinalIgnoreCase))
                                           .ToList();
            }
            else if (!string.IsNullOrEmpty(defaultSchema))
            {
                IEnumerable<BaseDataObject> functionObjectsForSchema =
                    functionObjects.Where(x => string.Equals(x.Schema, defaultSchema, StringComparison.OrdinalIgnoreCase));
                if (functionObjectsForSchema.Any())
                {
                    functionObjects = functionObjectsForSchema.ToList();
                }
            }
            // Runs after the default-schema step, so it only narrows what that step left. It
            // leaves the list as it is when none of those entries has an empty schema.
            if(string.IsNullOrEmpty(schema))
            {
                IEnumerable<BaseDataObject> functionObjectsForEmptySchema = 
                    functionObjects.Where(x => string.IsNullOrEmpty(x.Schema));
                if (functionObjectsForEmptySchema.Any())
                {
                    functionObjects = functionObjectsForEmptySchema.ToList();
                }
            }
            return functionObjects;
        }
        /// <summary>
        /// Parameters are loaded once per function id and returned as the cached list itself.
        /// </summary>
        public List<ParameterRow> GetParameters(int functionId, LineageLoggerManager.TextWriterWrapper textWriter)
        {
            return this.dataCacheForParametersByFunctionId.GetOrAdd(functionId,
                x =>
                {
                    textWriter?.WriteLine($"Cache: loading parameters for function with id: {x}");
                    return this.unitOfWork.Parameter
                        .GetDataObjectByProcedureId(x)
                        .ToList();
                });
        }
    }
}
