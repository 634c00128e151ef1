/*
 * Resolves the object a synonym points to and copies that object's type, id, columns or parameters
 * onto the synonym. The constructor indexes the objects of the database being imported by (schema,
 * name). The table types and the procedure types are kept in separate maps.
 * SearchForSynonymBaseObject tries that imported set first when the synonym targets the imported
 * database. Otherwise, or on a miss, it loads the target database's objects from the repository,
 * once per database id, into a cache held by the instance. Tables are always matched before
 * procedures.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Models.Synonyms;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.Synonyms
{
    public class SynonymsBaseObjectsFinder
    {
        private readonly int importedDatabaseId;
        private readonly Dictionary<(string schema, string name), BaseObjectData> importedTableObjects;
        private readonly Dictionary<(string schema, string name), BaseObjectData> importedProcedureObjects;
        private readonly SharedObjectTypeEnum.ObjectType[] tableSynonymsObjectTypes;
        private readonly SharedObjectTypeEnum.ObjectType[] procedureSynonymsObjectTypes;
        /// <summary>
        /// Keyed by base object database id and filled lazily. A database is queried at most once
        /// for the life of this instance, even if later lookups in it find nothing.
        /// </summary>
        private readonly Dictionary<int, DatabaseObjects> databaseObjectsCache = new Dictionary<int, DatabaseObjects>();

        public SynonymsBaseObjectsFinder(int importedDatabaseId, IEnumerable<ObjectSynchronizationObject> importedObjects, SharedObjectTypeEnum.ObjectType[] tableSynonymsObjectTypes, SharedObjectTypeEnum.ObjectType[] procedureSynonymsObjectTypes)
        {
            this.importedDatabaseId = importedDatabaseId;
            this.tableSynonymsObjectTypes = tableSynonymsObjectTypes;
            this.procedureSynonymsObjectTypes = procedureSynonymsObjectTypes;
            // When StringToType yields null, the object counts as UserDefinedDataType, so it is
            // kept only if that type is in the array. ToDictionary throws if two kept objects
            // share a (schema, name) pair.
            importedTableObjects = importedObjects.Where(x => tableSynonymsObjectTypes.Contains(SharedObjectTypeEnum.StringToType(x.Type) ?? SharedObjectTypeEnum.ObjectType.UserDefinedDataType))
                                                        .Select(x => new BaseObjectData(x))
                                                        .ToDictionary(obj => (obj.Schema, obj.Name), obj => obj);

            importedProcedureObjects = importedObjects.Where(x => procedureSynonymsObjectTypes.Contains(SharedObjectTypeEnum.StringToType(x.Type) ?? SharedObjectTypeEnum.ObjectType.UserDefinedDataType))
                                                            .Select(x => new BaseObjectData(x))
                                                            .ToDictionary(obj => (obj.Schema, obj.Name), obj => obj);
        }

        public void SearchForSynonymBaseObject(Synonym synonym)
        {
            // Synonyms with no target database are left untouched.
            if (synonym == null || !synonym.BaseObjectDatabaseId.HasValue)
            {
                return;
            }
            int baseObjectDatabaseId = synonym.BaseObjectDatabaseId.Value;
            // The `&&` means the imported maps are only tried for the imported database id. A miss
            // there still falls through to the repository query below for the same id.
            if (baseObjectDatabaseId == importedDatabaseId && FindSynonymBaseObject(synonym, importedTableObjects, importedProcedureObjects))
            {
                return;
            }

            if (!databaseObjectsCache.ContainsKey(baseObjectDatabaseId))
            {
                var databaseTableObjects = GetObjectsFromDatabase(baseObjectDatabaseId, GetTablesByDatabase, tableSynonymsObjectTypes);
                var databaseProcedureObjects = GetObjectsFromDatabase(baseObjectDatabaseId, StaticData.UnitOfWork.Procedure.GetProceduresByDatabase, procedureSynonymsObjectTypes);
                databaseObjectsCache[baseObjectDatabaseId] = new DatabaseObjects(databaseTableObjects, databaseProcedureObjects);
            }
            // The bool result is ignored. An unmatched synonym simply keeps its current type and
            // base object fields.
            FindSynonymBaseObject(synonym, databaseObjectsCache[baseObjectDatabaseId].TableObjects, databaseObjectsCache[baseObjectDatabaseId].ProcedureObjects);
        }

        /// <summary>
        /// Returns true when a match was applied. A missing base name or schema returns false
        /// before any lookup. An object with the same (schema, name) in both maps resolves as a
        /// table, and the procedure map is never consulted.
        /// </summary>
        private static bool FindSynonymBaseObject(Synonym synonym, Dictionary<(string, string), BaseObjectData> tableObjects, Dictionary<(string, string), BaseObjectData> procedureObjects)
        {
            if (synonym == null || synonym.BaseObjectName.IsNullOrEmpty() || synonym.BaseObjectSchema.IsNullOrEmpty())
            {
                return false;
            }

            BaseObjectData baseTableObject = SearchForSynonymBaseObjectInObjects(tableObjects, synonym);
            if (baseTableObject != null)
            {
                // Imported objects carry no Id. For them, Columns is not replaced, and only type
                // and base object info are set.
                if (baseTableObject.Id.HasValue)
                {
                    var columns = StaticData.UnitOfWork.Column.GetDataByTable(baseTableObject.Id.Value);
                    // Each repository column is wrapped with the synonym's own database, schema
                    // and name. The columns then appear as belonging to the synonym rather than
                    // the base table.
                    synonym.Columns = columns.Select(x => new SynonymColumn(synonym.Database, synonym.Schema, synonym.Name, x)).ToList();
                }
                SetSynonymTypeAndBaseObjectInfo(synonym, baseTableObject);
                return true;
            }

            BaseObjectData baseProcedureObject = SearchForSynonymBaseObjectInObjects(procedureObjects, synonym);
            if (baseProcedureObject != null)
            {
                if (baseProcedureObject.Id.HasValue)
                {
                    var parameters = StaticData.UnitOfWork.Parameter.GetDataByProcedureId(baseProcedureObject.Id.Value);
                    synonym.Parameters = parameters.Select(x => new SynonymParameter(synonym.Schema, synonym.Name, x)).ToList();
                }

                SetSynonymTypeAndBaseObjectInfo(synonym, baseProcedureObject);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Exact tuple lookup using the default string equality, so schema and name must match
        /// case-sensitively.
        /// </summary>
        private static BaseObjectData SearchForSynonymBaseObjectInObjects(Dictionary<(string schema, string name), BaseObjectData> objects, Synonym synonym)
        {
            if (!objects.TryGetValue((synonym.BaseObjectSchema, synonym.BaseObjectName), out BaseObjectData baseObject))
            {
                return null;
            }
            return baseObject;
        }

        /// <summary>
        /// Lets tables and procedures share GetObjectsFromDatabase, although their repositories
        /// expose different methods.
        /// </summary>
        private delegate List<BaseDataObject> GetObjectsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? type);
        /// <summary>
        /// Runs one repository query per requested type and merges the results into one map. For
        /// example, types [Table, View] make two calls. A name found under both types makes
        /// ToDictionary throw.
        /// </summary>
        private static Dictionary<(string schema, string name), BaseObjectData> GetObjectsFromDatabase(int databaseId, GetObjectsByDatabase getObjectsByDatabase, SharedObjectTypeEnum.ObjectType[] objectTypes)
        {
            List<BaseObjectData> objects = new List<BaseObjectData>();
            foreach (var objectType in objectTypes)
            {
                var retrievedObjects = getObjectsByDatabase(databaseId, objectType);
                objects.AddRange(retrievedObjects.Select(x => new BaseObjectData(x)));
            }
            return objects.ToDictionary(obj => (obj.Schema, obj.Name), obj => obj);
        }

        private static void SetSynonymTypeAndBaseObjectInfo(Synonym synonym, BaseObjectData objectInfo)
        {
            // Synonym.Type stores the parsed enum, while BaseObjectType keeps the raw string.
            // Subtype is derived from the parsed type.
            var objectType = SharedObjectTypeEnum.StringToType(objectInfo.Type);
            synonym.Type = objectType;
            synonym.Subtype = Synonym.GetSynonymSubtype(objectType);
            synonym.BaseObjectId = objectInfo.Id;
            synonym.BaseObjectType = objectInfo.Type;
        }

        /// <summary>
        /// Copies the table repository results into a List&lt;BaseDataObject&gt; so the method
        /// matches the GetObjectsByDatabase signature.
        /// </summary>
        private static List<BaseDataObject> GetTablesByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType)
        {
            List<BaseDataObject> objects = new List<BaseDataObject>();
            objects.AddRange(StaticData.UnitOfWork.Table.GetTablesByDatabase(databaseId, objectType));
            return objects;
        }
    }
}
