/*
 * Describes a synonym by its name, schema and database, together with a reference to its base
 * object. That reference may be an id or a name and schema pair. The synonym can also hold copies
 * of the base object's columns or parameters. A static helper turns the base object's type into
 * the matching synonym subtype.
 */
using System.Collections.Generic;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Import.Models.Synonyms
{
    public class Synonym
    {
        public string Name { get; set; }
        public string Schema { get; set; }
        public string Database { get; set; }
        public SharedObjectTypeEnum.ObjectType? Type { get; set; }
        public SharedObjectSubtypeEnum.ObjectSubtype? Subtype { get; set; }
        public int? BaseObjectId { get; set; }
        public int? BaseObjectDatabaseId { get; set; }
        public string BaseObjectName { get; set; }
        public string BaseObjectSchema { get; set; }
        public string BaseObjectType { get; set; }
        /// <summary>
        /// The &amp;&amp; binds tighter than the ||, so this is true when an id is set, or when
        /// both name and schema are non-empty. For example, a null id, name "X" and an empty schema
        /// give false.
        /// </summary>
        public bool HasBaseObject => BaseObjectId.HasValue || !BaseObjectName.IsNullOrEmpty() && !BaseObjectSchema.IsNullOrEmpty();
        public bool ColumnsCopied { get; set; }
        public bool ParametersCopied { get; set; }

        /// <summary>
        /// Columns and Parameters are not created by the constructor and stay null until they are
        /// assigned.
        /// </summary>
        public List<SynonymColumn> Columns { get; set; }
        public List<SynonymParameter> Parameters { get; set; }
        
        
        /// <summary>
        /// Type, Subtype and the base object id are left unset here and must be assigned
        /// separately.
        /// </summary>
        public Synonym(string name, string schema, string databaseName, string baseObjectName, string baseObjectSchema, int? baseObjectDatabaseId)
        {
            Name = name;
            Schema = schema;
            Database = databaseName;
            BaseObjectName = baseObjectName;
            BaseObjectSchema = baseObjectSchema;
            BaseObjectDatabaseId = baseObjectDatabaseId;
        }

        /// <summary>
        /// Only Table, View, Procedure and Function have a synonym subtype. Any other type, or
        /// null, returns null.
        /// </summary>
        public static SharedObjectSubtypeEnum.ObjectSubtype? GetSynonymSubtype(SharedObjectTypeEnum.ObjectType? objectType)
        {
            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Table:
                    return SharedObjectSubtypeEnum.ObjectSubtype.TableSynonym;
                case SharedObjectTypeEnum.ObjectType.View:
                    return SharedObjectSubtypeEnum.ObjectSubtype.ViewSynonym;
                case SharedObjectTypeEnum.ObjectType.Procedure:
                    return SharedObjectSubtypeEnum.ObjectSubtype.StoredProcedureSynonym;
                case SharedObjectTypeEnum.ObjectType.Function:
                    return SharedObjectSubtypeEnum.ObjectSubtype.FunctionSynonym;
            }

            return null;
        }
    }
}
