/*
 * Turns one OpenAPI path operation into a flat, ordered list of column records that together
 * describe a tree. GetInputColumns emits a Request root with parameter and request-body branches,
 * and GetOutputColumns emits a Response root with one branch per status code. Schemas are walked
 * recursively through the array, object, property, oneOf and anyOf helpers, with allOf members
 * merged into one property set first. Every non-root column is attached through AddChildColumn,
 * which derives its level, dotted path and external id from its parent, so a parent must be
 * attached before its children are built. Loops in referenced schemas are cut by a set of
 * reference ids that each branch copies, so only ids on the current ancestor path stop expansion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Interfaces;
using Microsoft.OpenApi.Models;

namespace Brivitro.App.Data.OpenAPI;

internal static class ProcessOpenAPIModels
{
    /// <summary>
    /// Table type set on both root columns, and from there copied by AddChildColumn to every column
    /// beneath them.
    /// </summary>
    internal static readonly string apiObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Api);
    internal static readonly string apiObjectSubType = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Api,
        SharedObjectSubtypeEnum.ObjectSubtype.RestAPI);

    /// <summary>
    /// Type for synthetic grouping columns with no counterpart field in a schema: the roots,
    /// location folders, status-code folders and oneOf/anyOf folders.
    /// </summary>
    private const string VIRTUAL_COLUMNS_TYPE = "FOLDER";
    private const string PARAMETER_COLUMNS_TYPE = "CUSTOM";
    private const string SCHEMA_PRIMITIVE_TYPE_COLUMN_TYPE = "FIELD";
    private const string SCHEMA_OBJECT_TYPE_COLUMN_TYPE = "DOCUMENT";
    private const string SCHEMA_ARRAY_TYPE_COLUMN_TYPE = "ARRAY";
    /// <summary>
    /// Arrays of arrays share the plain array type; only a Datatype such as "array [array]" tells
    /// them apart.
    /// </summary>
    private const string SCHEMA_ARRAY_OF_ARRAY_TYPE_COLUMN_TYPE = "ARRAY";
    private const string SCHEMA_ARRAY_OF_OBJECT_TYPE_COLUMN_TYPE = "DOCUMENT_ARRAY";
    private const string RESPONSE_HEADER_COLUMNS_TYPE = "CUSTOM";
    /// <summary>
    /// An object that carries oneOf/anyOf is retyped to FIELD, while each primitive alternative
    /// under its folder gets ATTRIBUTE.
    /// </summary>
    private const string ONE_OF_ANY_OF_OBJECT_COLUMN_TYPE = "FIELD";
    private const string ONE_OF_ANY_OF_ELEMENT_COLUMN_TYPE = "ATTRIBUTE";

    /// <summary>
    /// The two prefixes keep the request and response trees of one operation from sharing external
    /// ids.
    /// </summary>
    private const string MAIN_REQUEST_EXTERNAL_ID_PREFIX = "INPUT";
    private const string MAIN_RESPONSE_EXTERNAL_ID_PREFIX = "OUTPUT";

    private const string MEDIA_TYPE_COLUMN_DATATYPE = "Media Type";
    private const string HTTP_STATUS_CODE_COLUMN_DATATYPE = "HTTP Status Code";

    private const string MAIN_REQUEST_COLUMN_NAME = "Request";
    private const string MAIN_RESPONSE_COLUMN_NAME = "Response";
    private const string HEADER_COLUMN_NAME = "Header parameters";
    private const string PATH_COLUMN_NAME = "Path parameters";
    private const string QUERY_COLUMN_NAME = "Query parameters";
    private const string COOKIE_COLUMN_NAME = "Cookie parameters";
    private const string REQUEST_BODY_COLUMN_NAME = "Request body";
    private const string RESPONSE_HEADER_COLUMN_NAME = "Response headers";
    private const string ANYOF_COLUMN_NAME = "Any of";
    private const string ONEOF_COLUMN_NAME = "One of";
    /// <summary>
    /// These are the default names when an array or object has no property name. Object
    /// alternatives of a multi-member oneOf/anyOf become "1_{ }", "2_{ }" and so on.
    /// </summary>
    private const string VIRTUAL_ARRAY_COLMN_NAME = "[ ]";
    private const string VIRTUAL_OBJECT_COLUMN_NAME = "{ }";
    /// <summary>
    /// An unnamed primitive gets an empty name, so its external id ends with its level and a bare
    /// underscore, e.g. "..._3_".
    /// </summary>
    private const string NO_NAMED_PRIMITIVE_COLUMN_NAME = "";

    private const string OBJECT_TYPE_NAME = "object";
    private const string ARRAY_TYPE_NAME = "array";
    private const string OBJECT_TYPE_COLUMN_DATATYPE = "object";
    private const string ARRAY_TYPE_COLUMN_DATATYPE = "array";

    /// <summary>
    /// Level of the Request and Response roots; every child is one level deeper than its parent.
    /// </summary>
    private const byte FIRST_LEVEL = 1;

    /// <summary>
    /// Example: prefix "INPUT", operation id "getPet" and name "Request" give
    /// "INPUT_getPet_1_Request".
    /// </summary>
    private static string MainColumnExternalId(string prefix, string operationExternalId, string columnName)
    {
        return $"{prefix}_{operationExternalId}_{FIRST_LEVEL}_{columnName}";
    }

    /// <summary>
    /// Places childColumn under parentColumn: one level deeper, with path and external id derived
    /// from the parent, the parent id recorded, and the database and table fields copied. It reads
    /// the parent's Level, Path and ExternalId, so the parent must be a root or already attached.
    /// Anything these fields held on the child is overwritten.
    /// </summary>
    private static void AddChildColumn(ColumnSynchronizationObject parentColumn,
        ColumnSynchronizationObject childColumn)
    {
        var childPath = GetChildPath(parentColumn);
        var childLevel = parentColumn.Level + 1;
        var childExternalId = GetChildExternalId(parentColumn, childColumn.Name);

        childColumn.Path = childPath;
        childColumn.Level = childLevel;
        childColumn.ParentExternalId = parentColumn.ExternalId;
        childColumn.ExternalId = childExternalId;
        childColumn.DatabaseName = parentColumn.DatabaseName;
        childColumn.TableName = parentColumn.TableName;
        childColumn.TableSchema = parentColumn.TableSchema;
        childColumn.TableExternalId = parentColumn.TableExternalId;
        childColumn.TableType = parentColumn.TableType;
    }

    /// <summary>
    /// Builds the dotted path of the parent's ancestors plus the parent's name. Example: a child of
    /// "Request body", whose path is "Request", gets "Request.Request body". A parent with an empty
    /// name passes its own path through unchanged.
    /// </summary>
    private static string GetChildPath(ColumnSynchronizationObject parentColumn)
    {
        if (string.IsNullOrEmpty(parentColumn.Path))
        {
            return parentColumn.Name;
        }

        if (string.IsNullOrEmpty(parentColumn.Name))
        {
            return parentColumn.Path;
        }

        return parentColumn.Path + "." + parentColumn.Name;
    }

    /// <summary>
    /// Example: a parent "INPUT_getPet_1_Request" at level 1 and a child "Path parameters" give
    /// "INPUT_getPet_1_Request_2_Path parameters". Siblings with the same name get the same id.
    /// </summary>
    private static string GetChildExternalId(ColumnSynchronizationObject parentColumn, string childName)
    {
        return $"{parentColumn.ExternalId}_{parentColumn.Level + 1}_{childName}";
    }

    /// <summary>
    /// Maps a schema to columns under parentColumn with no extra column for the schema itself. A
    /// primitive yields one unnamed FIELD, an array yields its array column or columns, and an
    /// object yields its properties and oneOf/anyOf folders directly under the parent.
    /// </summary>
    public static IEnumerable<ColumnSynchronizationObject> GetColumnSynchronizationObjectsFromOpenAPISchema(
        OpenApiSchema schema, ColumnSynchronizationObject parentColumn)
    {
        // One set is shared by the array walk and the object walk below and seeds loop detection
        // for this schema tree.
        var seenIdentifiers = new HashSet<string>();
        var primitiveColumn = GetColumnFromPrimitive(schema, parentColumn);
        if (primitiveColumn is not null)
        {
            yield return primitiveColumn;
            yield break;
        }

        // A non-primitive type is either array or object, so only one of these two loops produces
        // columns.
        foreach (var child in GetColumnsFromArray(schema, parentColumn, seenIdentifiers))
        {
            yield return child;
        }

        foreach (var child in GetColumnsFromObjectWithoutVirtualColumn(schema, parentColumn, seenIdentifiers))
        {
            yield return child;
        }
    }

    /// <summary>
    /// Builds a FIELD column such as "string(date-time)", with Nullable set to the inverse of
    /// isRequired. It returns null for array or object schemas, so callers can try those next.
    /// </summary>
    public static ColumnSynchronizationObject GetColumnFromPrimitive(
        OpenApiSchema schema, ColumnSynchronizationObject parentColumn, bool isRequired = false, string? name = null)
    {
        // IsPrimitiveType treats a missing type as object, so a primitive always has a non-empty
        // type and its Datatype is never null.
        if (!IsPrimitiveType(schema.Type))
        {
            return null;
        }

        var column = new ColumnSynchronizationObject
        {
            Name = name ?? NO_NAMED_PRIMITIVE_COLUMN_NAME,
            Datatype = GetPrimitiveDataType(schema),
            Description = schema.Description,
            Nullable = !isRequired,
            DefaultValue = GetDefaultValue(schema.Default),
            Type = SCHEMA_PRIMITIVE_TYPE_COLUMN_TYPE,
            Title = schema.Title
        };

        AddChildColumn(parentColumn, column);

        return column;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IEnumerable<ColumnSynchronizationObject> GetColumnsFromArray(OpenApiSchema schema,
        ColumnSynchronizationObject parentColumn, HashSet<string> seenIdentifiers, bool isRequired = false, string? name = null)
    {
        // The loop replaces recursion for arrays of arrays. Example: a property "matrix" whose
        // items are arrays of numbers yields "matrix" (datatype "array [array]", type ARRAY), then
        // a child "[ ]" with datatype "array [number]".
        while (true)
        {
            if (!IsArrayType(schema.Type))
            {
                yield break;
            }

            // IsLooped records the array's reference id. Reaching a reference already on the path
            // ends the walk without a column.
            if (IsLooped(schema, seenIdentifiers))
            {
                yield break;
            }

            var arrayColumn = new ColumnSynchronizationObject
            {
                Name = name ?? VIRTUAL_ARRAY_COLMN_NAME,
                Datatype = ARRAY_TYPE_COLUMN_DATATYPE,
                Description = schema.Description,
                Nullable = !isRequired,
                DefaultValue = GetDefaultValue(schema.Default),
                Type = SCHEMA_ARRAY_TYPE_COLUMN_TYPE,
                Title = schema.Title
            };

            // The column is attached before its type is refined so that any item columns can
            // derive their ids from it.
            AddChildColumn(parentColumn, arrayColumn);

            var itemSchema = schema.Items;

            // An array without items is emitted with the plain datatype "array".
            if (itemSchema is null)
            {
                yield return arrayColumn;
                yield break;
            }

            // Example: items of type string with format uuid give the datatype "array
            // [string(uuid)]". No separate column is made for the items.
            if (IsPrimitiveType(itemSchema.Type))
            {
                arrayColumn.Datatype += " [" + GetPrimitiveDataType(itemSchema) + "]";
                yield return arrayColumn;
                yield break;
            }

            // Object items are described on the array column itself, e.g. "array [Pet]" or "array
            // [object]" with type DOCUMENT_ARRAY. Their properties hang directly under it, with no
            // "{ }" column in between.
            if (IsObjectType(itemSchema.Type))
            {
                arrayColumn.Datatype += " [" + GetObjectDataType(itemSchema) + "]";
                arrayColumn.Type = SCHEMA_ARRAY_OF_OBJECT_TYPE_COLUMN_TYPE;
                yield return arrayColumn;

                foreach (var child in GetColumnsFromObjectWithoutVirtualColumn(itemSchema, arrayColumn, seenIdentifiers))
                {
                    yield return child;
                }

                yield break;
            }

            if (!IsArrayType(itemSchema.Type))
            {
                yield break;
            }

            arrayColumn.Datatype += " [array]";
            arrayColumn.Type = SCHEMA_ARRAY_OF_ARRAY_TYPE_COLUMN_TYPE;
            yield return arrayColumn;


            // The walk descends: the nested array becomes the next column under this one, with the
            // default name and not required.
            schema = itemSchema;
            parentColumn = arrayColumn;
            isRequired = false;
            name = null;
        }
    }

    /// <summary>
    /// Used for top-level schemas (parameter, header, request body, response). The object's
    /// property columns, then its oneOf columns, then its anyOf columns are attached straight to
    /// parentColumn instead of under a "{ }" column.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IEnumerable<ColumnSynchronizationObject> GetColumnsFromObjectWithoutVirtualColumn(OpenApiSchema schema,
        ColumnSynchronizationObject parentColumn, HashSet<string> seenIdentifiers)
    {
        if (IsObjectType(schema.Type))
        {
            // The object's own reference id joins the set here, so an allOf member or a property
            // that points back to it is cut off.
            if (IsLooped(schema, seenIdentifiers))
            {
                yield break;
            }

            var flattenedSchema = FlattenAllOfSchemas(schema, seenIdentifiers);

            // A copy of the schema with the merged sets takes its place for the rest of the walk,
            // so members inherited through allOf are handled like the object's own.
            schema = new OpenApiSchema(schema)
            {
                Properties = flattenedSchema.Properties,
                AnyOf = flattenedSchema.AnyOf,
                OneOf = flattenedSchema.OneOf,
                Required = flattenedSchema.Required,
            };

            foreach (var child in GetColumnsFromProperty(schema, parentColumn, seenIdentifiers))
            {
                yield return child;
            }

            // A length above 1 means the "One of" folder came back with at least one alternative
            // after it. A folder whose alternatives produced no columns is dropped.
            var oneOfPropertyColumns = GetOneOfColumns(schema, parentColumn, seenIdentifiers).ToArray();
            if (oneOfPropertyColumns.Length > 1)
            {
                foreach (var child in oneOfPropertyColumns)
                {
                    yield return child;
                }
            }

            var anyOfPropertyColumns = GetAnyOfColumns(schema, parentColumn, seenIdentifiers).ToArray();
            if (anyOfPropertyColumns.Length > 1)
            {
                foreach (var child in anyOfPropertyColumns)
                {
                    yield return child;
                }
            }
        }
    }

    /// <summary>
    /// Emits an object as a DOCUMENT column named by its key or by "{ }", with its reference id or
    /// "object" as datatype, followed by its alternatives and properties.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IEnumerable<ColumnSynchronizationObject> GetColumnsFromObject(
        OpenApiSchema schema,
        ColumnSynchronizationObject parentColumn,
        HashSet<string> seenIdentifiers, bool isRequired = false, string? name = null, int? iteration = null)
    {
        // Non-objects and references already on the path yield nothing.
        if (!IsObjectType(schema.Type) || IsLooped(schema, seenIdentifiers))
        {
            yield break;
        }

        // Example: the second object alternative of a multi-member oneOf gets the name "2_{ }".
        name ??= iteration is null ?
            VIRTUAL_OBJECT_COLUMN_NAME :
            $"{iteration}_{VIRTUAL_OBJECT_COLUMN_NAME}";
        var objectColumn = new ColumnSynchronizationObject
        {
            Name = name,
            Datatype = GetObjectDataType(schema),
            Description = schema.Description,
            Nullable = !isRequired,
            DefaultValue = GetDefaultValue(schema.Default),
            Type = SCHEMA_OBJECT_TYPE_COLUMN_TYPE,
            Title = schema.Title
        };

        // The column is attached before its children are built, since their paths and ids come
        // from it.
        AddChildColumn(parentColumn, objectColumn);

        var flattenedSchema = FlattenAllOfSchemas(schema, seenIdentifiers);

        schema = new OpenApiSchema(schema)
        {
            Properties = flattenedSchema.Properties,
            AnyOf = flattenedSchema.AnyOf,
            OneOf = flattenedSchema.OneOf,
            Required = flattenedSchema.Required,
        };

        // All three branches are materialized now so the checks below can decide whether and how
        // the object column appears.
        var propertyColumns = GetColumnsFromProperty(schema, objectColumn, seenIdentifiers).ToArray();

        var oneOfColumns = GetOneOfColumns(schema, objectColumn, seenIdentifiers).ToArray();
        var anyOfColumns = GetAnyOfColumns(schema, objectColumn, seenIdentifiers).ToArray();
        // With oneOf/anyOf present, the column becomes a FIELD with no datatype and is yielded
        // before the alternatives. Each folder is passed through only if it carries at least one
        // element besides itself.
        var hasOneOfOrAnyOf = oneOfColumns.Any() || anyOfColumns.Any();
        if (hasOneOfOrAnyOf)
        {
            objectColumn.Type = ONE_OF_ANY_OF_OBJECT_COLUMN_TYPE;
            objectColumn.Datatype = null;

            yield return objectColumn;

            if (oneOfColumns.Length > 1)
            {
                foreach (var child in oneOfColumns)
                {
                    yield return child;
                }
            }

            if (anyOfColumns.Length > 1)
            {
                foreach (var child in anyOfColumns)
                {
                    yield return child;
                }
            }
        }


        // Properties come last. The object column is yielded here only if the branch above did not
        // already yield it. An object with no property columns and no alternatives, such as a bare
        // type object, yields nothing at all.
        if (propertyColumns.Any())
        {
            if (!hasOneOfOrAnyOf)
            {
                yield return objectColumn;
            }

            foreach (var child in propertyColumns)
            {
                yield return child;
            }
        }
    }

    /// <summary>
    /// Routes each property by type: primitives become named FIELD columns, objects become named
    /// object columns, and arrays become named array columns. A property whose type is missing
    /// counts as an object.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IEnumerable<ColumnSynchronizationObject> GetColumnsFromProperty(OpenApiSchema schema,
        ColumnSynchronizationObject parentColumn, IReadOnlyCollection<string> seenIdentifiers)
    {
        foreach (var (key, childSchema) in schema.Properties)
        {
            // Each property gets its own copy of the ancestor ids. A reference used by two sibling
            // properties is expanded under both, while a reference back to an ancestor still
            // stops.
            var currentSeenIdentifiers = new HashSet<string>(seenIdentifiers);
            // A property is required only if the schema's Required set names its key. Otherwise,
            // including when Required is null, its column is nullable.
            var isRequired = schema.Required?.Contains(key) ?? false;

            if (IsPrimitiveType(childSchema.Type))
            {
                yield return GetColumnFromPrimitive(childSchema, parentColumn, isRequired, key);
                continue;
            }

            if (IsObjectType(childSchema.Type))
            {
                var childColumns = GetColumnsFromObject(childSchema, parentColumn, currentSeenIdentifiers, isRequired, key);
                foreach (var childColumn in childColumns)
                {
                    yield return childColumn;
                }

                continue;
            }

            if (IsArrayType(childSchema.Type))
            {
                var childColumns = GetColumnsFromArray(childSchema, parentColumn, currentSeenIdentifiers, isRequired, key);
                foreach (var childColumn in childColumns)
                {
                    yield return childColumn;
                }
            }
        }
    }

	/// <summary>
	/// Yields a "One of" folder under parentColumn, followed by one entry per alternative. A
	/// primitive becomes an ATTRIBUTE column named and typed by its type string, an object goes
	/// through GetColumnsFromObject, and arrays are skipped. A null or empty OneOf yields nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IEnumerable<ColumnSynchronizationObject> GetOneOfColumns(OpenApiSchema schema, ColumnSynchronizationObject parentColumn, IReadOnlyCollection<string> seenIdentifiers)
    {
        if (schema.OneOf is null)
        {
            yield break;
        }

        if (!schema.OneOf.Any())
        {
            yield break;
        }

        var oneOfColumn = new ColumnSynchronizationObject
        {
            Name = ONEOF_COLUMN_NAME,
            Description = schema.Description,
            Type = VIRTUAL_COLUMNS_TYPE,
            Title = schema.Title
        };
        AddChildColumn(parentColumn, oneOfColumn);
        yield return oneOfColumn;

        // Object alternatives are numbered only when there are several members, and the counter
        // counts object members alone. Example: oneOf [string, Cat, Dog] yields "One of",
        // "string", then "1_{ }" (datatype Cat) and "2_{ }" (datatype Dog), each with its
        // properties.
        var isMultipleOneOf = schema.OneOf.Count > 1;
        var objectIteration = 0;
        foreach (var oneOfSchema in schema.OneOf)
        {
            if (IsPrimitiveType(oneOfSchema.Type))
            {
                var oneOfPrimitiveColumn = new ColumnSynchronizationObject
                {
                    Name = GetPrimitiveDataType(oneOfSchema),
                    Datatype = GetPrimitiveDataType(oneOfSchema),
                    Description = oneOfSchema.Description,
                    DefaultValue = GetDefaultValue(oneOfSchema.Default),
                    Type = ONE_OF_ANY_OF_ELEMENT_COLUMN_TYPE,
                    Title = oneOfSchema.Title
                };

                AddChildColumn(oneOfColumn, oneOfPrimitiveColumn);

                yield return oneOfPrimitiveColumn;

                continue;
            }

            if (!IsObjectType(oneOfSchema.Type))
            {
                continue;
            }

            // Each alternative starts from a fresh copy of the ancestor ids, so alternatives that
            // share a reference are all expanded.
            var childColumns = isMultipleOneOf
                ? GetColumnsFromObject(oneOfSchema, oneOfColumn, new HashSet<string>(seenIdentifiers),
                    iteration: ++objectIteration)
                : GetColumnsFromObject(oneOfSchema, oneOfColumn, new HashSet<string>(seenIdentifiers));
            foreach (var childColumn in childColumns)
            {
                yield return childColumn;
            }
        }
    }

	/// <summary>
	/// Same shape as GetOneOfColumns but with an "Any of" folder. An object carrying both keywords
	/// gets both folders, the "One of" folder first.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static IEnumerable<ColumnSynchronizationObject> GetAnyOfColumns(OpenApiSchema schema, ColumnSynchronizationObject parentColumn, IReadOnlyCollection<string> seenIdentifiers)
    {
        if (schema.AnyOf is null)
        {
            yield break;
        }

        if (!schema.AnyOf.Any())
        {
            yield break;
        }

        var anyOfColumn = new ColumnSynchronizationObject
        {
            Name = ANYOF_COLUMN_NAME,
            Description = schema.Description,
            Type = VIRTUAL_COLUMNS_TYPE,
            Title = schema.Title
        };
        AddChildColumn(parentColumn, anyOfColumn);
        yield return anyOfColumn;

        var isMultipleAnyOf = schema.AnyOf.Count > 1;
        var objectIteration = 0;
        foreach (var anyOfSchema in schema.AnyOf)
        {
            if (IsPrimitiveType(anyOfSchema.Type))
            {
                var anyOfPrimitiveColumn = new ColumnSynchronizationObject
                {
                    Name = GetPrimitiveDataType(anyOfSchema),
                    Datatype = GetPrimitiveDataType(anyOfSchema),
                    Description = anyOfSchema.Description,
                    DefaultValue = GetDefaultValue(anyOfSchema.Default),
                    Type = ONE_OF_ANY_OF_ELEMENT_COLUMN_TYPE,
                    Title = anyOfSchema.Title
                };

                AddChildColumn(anyOfColumn, anyOfPrimitiveColumn);

                yield return anyOfPrimitiveColumn;

                continue;
            }

            if (!IsObjectType(anyOfSchema.Type))
            {
                continue;
            }

            var childColumns = isMultipleAnyOf
                ? GetColumnsFromObject(anyOfSchema, anyOfColumn, new HashSet<string>(seenIdentifiers),
                    iteration: ++objectIteration)
                : GetColumnsFromObject(anyOfSchema, anyOfColumn, new HashSet<string>(seenIdentifiers));
            foreach (var childColumn in childColumns)
            {
                yield return childColumn;
            }
        }
    }

    /// <summary>
    /// Merges an object's own properties, anyOf, oneOf and required names with those of every allOf
    /// member, recursing into each member's own allOf. A later member's property replaces an
    /// earlier one or the object's own with the same key. Lists are appended and required names
    /// unioned, and a missing set starts out empty.
    /// </summary>
    private static FlattenSchema FlattenAllOfSchemas(OpenApiSchema schema, IReadOnlyCollection<string> seenIdentifiers)
    {
        var result = new FlattenSchema(
            schema.Properties ?? new Dictionary<string, OpenApiSchema>(),
            schema.AnyOf ?? new List<OpenApiSchema>(),
            schema.OneOf ?? new List<OpenApiSchema>(),
            schema.Required ?? new HashSet<string>());

        // Each member starts from its own copy of the ancestor ids, so two members naming the same
        // reference are both merged.
        foreach (var childSchema in schema.AllOf)
        {
            var currentSeenIdentifiers = new HashSet<string>(seenIdentifiers);
            if (!string.IsNullOrEmpty(childSchema.Reference?.Id) &&
                !currentSeenIdentifiers.Add(childSchema.Reference.Id))
            {
                continue;
            }

            // The recursion gets the copy that holds this member's id, so a member whose reference
            // is already on the path is skipped.
            var flattenedSchema = FlattenAllOfSchemas(childSchema, currentSeenIdentifiers);
            foreach (var property in flattenedSchema.Properties)
            {
                result.Properties[property.Key] = property.Value;
            }

            result.AnyOf = result.AnyOf.Concat(flattenedSchema.AnyOf).ToArray();
            result.OneOf = result.OneOf.Concat(flattenedSchema.OneOf).ToArray();
            result.Required.UnionWith(flattenedSchema.Required);
        }

        return result;
    }

    /// <summary>
    /// Anything that is neither array nor object counts as primitive, e.g. "string", "integer",
    /// "boolean" or an unrecognized type name.
    /// </summary>
    private static bool IsPrimitiveType(string? type)
    {
        return !IsArrayType(type) && !IsObjectType(type);
    }

    /// <summary>
    /// A missing or empty type is treated as object; "object" is matched case-insensitively.
    /// </summary>
    private static bool IsObjectType(string? type)
    {
        return string.IsNullOrEmpty(type) || type.Equals(OBJECT_TYPE_NAME, StringComparison.InvariantCultureIgnoreCase);
    }

    private static bool IsArrayType(string? type)
    {
        return type?.Equals(ARRAY_TYPE_NAME, StringComparison.InvariantCultureIgnoreCase) ?? false;
    }

    /// <summary>
    /// Returns the reference id (e.g. "Pet") when the schema came from a reference, else "object".
    /// </summary>
    private static string GetObjectDataType(IOpenApiReferenceable schema)
    {
        return !string.IsNullOrEmpty(schema?.Reference?.Id) ? (schema.Reference.Id) : OBJECT_TYPE_COLUMN_DATATYPE;
    }

    /// <summary>
    /// Gives the type plus the format in parentheses. Example: "integer" with format "int64" gives
    /// "integer(int64)". The result is null only when the type is missing.
    /// </summary>
    private static string? GetPrimitiveDataType(OpenApiSchema schema)
    {
        if (string.IsNullOrEmpty(schema?.Type))
        {
            return null;
        }

        var type = schema.Type;
        if (!string.IsNullOrEmpty(schema.Format))
        {
            type += "(" + schema.Format + ")";
        }

        return type;
    }

    /// <summary>
    /// HashSet.Add records the id and reports whether it was new, so the first visit passes and a
    /// repeat on the same path counts as a loop. Schemas without a reference id are never looped.
    /// </summary>
    private static bool IsLooped(IOpenApiReferenceable referenceable, ISet<string> seenIdentifiers)
        => !string.IsNullOrEmpty(referenceable.Reference?.Id) && !seenIdentifiers.Add(referenceable.Reference.Id);

    /// <summary>
    /// Turns an OpenAPI default into text. Floats and doubles use the invariant culture, so 1.5
    /// stays "1.5" in any locale. A missing default or an unlisted kind gives null.
    /// </summary>
    private static string? GetDefaultValue(IOpenApiAny openApiAny)
    {
        switch (openApiAny)
        {
            case OpenApiInteger intValue:
                return intValue.Value.ToString();
            case OpenApiLong longValue:
                return longValue.Value.ToString();
            case OpenApiFloat floatValue:
                return floatValue.Value.ToString(CultureInfo.InvariantCulture);
            case OpenApiDouble doubleValue:
                return doubleValue.Value.ToString(CultureInfo.InvariantCulture);
            case OpenApiString stringValue:
                return stringValue.Value;
            case OpenApiBoolean boolValue:
                return boolValue.Value.ToString();
            case OpenApiObject objectValue:
                return objectValue.ToString();
            case OpenApiArray arrayValue:
                return arrayValue.ToString();
            default:
                return null;
        }
    }

    /// <summary>
    /// Emits the Request root, then the parameter columns, then the request-body columns. The root
    /// has level 1, an id like "INPUT_getPet_1_Request" and no Path, so its children get the path
    /// "Request".
    /// </summary>
    public static IEnumerable<ColumnSynchronizationObject> GetInputColumns(
        OpenAPIPathOperationItem pathOperationItem, string? databaseName)
    {
        var mainRequestColumn = new ColumnSynchronizationObject
        {
            DatabaseName = databaseName,
            TableType = apiObjectType,
            TableName = pathOperationItem.Name,
            Name = MAIN_REQUEST_COLUMN_NAME,
            Type = VIRTUAL_COLUMNS_TYPE,
            Level = 1,
            ExternalId = MainRequestColumnExternalId(pathOperationItem.OperationExternalId)
        };

        // Path-item parameters come before operation parameters, and either list may be missing.
        var parameters = (pathOperationItem.PathItem?.Parameters ?? Enumerable.Empty<OpenApiParameter>())
            .Concat(pathOperationItem.Operation?.Parameters ?? Enumerable.Empty<OpenApiParameter>());
        var parameterColumns = GetParametersColumns(parameters, mainRequestColumn).ToArray();
        var requestBodyColumns = GetRequestBodyColumns(pathOperationItem, mainRequestColumn).ToArray();

        // Both branches are materialized first so that a Request root with no children is never
        // emitted.
        if (!parameterColumns.Any() && !requestBodyColumns.Any())
        {
            yield break;
        }

        yield return mainRequestColumn;

        foreach (var parameterColumn in parameterColumns)
        {
            yield return parameterColumn;
        }

        foreach (var requestBodyColumn in requestBodyColumns)
        {
            yield return requestBodyColumn;
        }
    }

    private static string MainRequestColumnExternalId(string operationExternalId)
    {
        return MainColumnExternalId(MAIN_REQUEST_EXTERNAL_ID_PREFIX, operationExternalId, MAIN_REQUEST_COLUMN_NAME);
    }

    /// <summary>
    /// Groups parameters into Header, Path, Query and Cookie folders, in that order. A location
    /// with no parameters gets no folder.
    /// </summary>
    private static IEnumerable<ColumnSynchronizationObject> GetParametersColumns(
        IEnumerable<OpenApiParameter> parameters, ColumnSynchronizationObject parentColumn)
    {
        var parameterArray = parameters as OpenApiParameter[] ?? parameters.ToArray();
        var headerParameters = GetParameterFromLocation(parameterArray, ParameterLocation.Header);
        var pathParameters = GetParameterFromLocation(parameterArray, ParameterLocation.Path);
        var queryParameters = GetParameterFromLocation(parameterArray, ParameterLocation.Query);
        var cookieParameters = GetParameterFromLocation(parameterArray, ParameterLocation.Cookie);
        var headerParameterColumns = GetSpecificLocationParametersColumn(headerParameters, parentColumn, HEADER_COLUMN_NAME);
        var pathParameterColumns = GetSpecificLocationParametersColumn(pathParameters, parentColumn, PATH_COLUMN_NAME);
        var queryParameterColumns = GetSpecificLocationParametersColumn(queryParameters, parentColumn, QUERY_COLUMN_NAME);
        var cookieParameterColumns = GetSpecificLocationParametersColumn(cookieParameters, parentColumn, COOKIE_COLUMN_NAME);

        return headerParameterColumns
            .Concat(pathParameterColumns)
            .Concat(queryParameterColumns)
            .Concat(cookieParameterColumns);
    }

    private static OpenApiParameter[] GetParameterFromLocation(IEnumerable<OpenApiParameter> parameters,
        ParameterLocation location)
    {
        // A parameter whose In is not set matches no location. Ordering by style is stable, so
        // parameters with equal style keep their declared order.
        var specificLocationParameters = from parameter in parameters
                                         where parameter.In.Equals(location)
                                         orderby parameter.Style
                                         select parameter;

        return specificLocationParameters.ToArray();
    }

    /// <summary>
    /// Yields the location folder, then one CUSTOM column per parameter, whose datatype starts as
    /// the style name (e.g. "Simple") and whose nullability is the inverse of Required.
    /// </summary>
    private static IEnumerable<ColumnSynchronizationObject> GetSpecificLocationParametersColumn(
        OpenApiParameter[] parameters, ColumnSynchronizationObject parentColumn, string locationName)
    {
        if (!parameters.Any())
        {
            yield break;
        }

        var locationColumn = new ColumnSynchronizationObject
        {
            Name = locationName,
            Type = VIRTUAL_COLUMNS_TYPE
        };

        AddChildColumn(parentColumn, locationColumn);
        yield return locationColumn;

        foreach (var parameter in parameters)
        {
            var currentParameterColumn = new ColumnSynchronizationObject
            {
                Name = parameter.Name,
                Type = PARAMETER_COLUMNS_TYPE,
                Description = parameter.Description,
                Nullable = !parameter.Required,
                Datatype = parameter.Style?.ToString()
            };

            AddChildColumn(locationColumn, currentParameterColumn);

            if (parameter.Schema is null)
            {
                continue;
            }

            // The schema is mapped under the parameter column and materialized before the datatype
            // is merged.
            var parameterColumn = GetColumnSynchronizationObjectsFromOpenAPISchema(parameter.Schema, currentParameterColumn).ToArray();

            // When the schema maps to a single column, the parameter column is yielded and that
            // column's datatype is folded into it rather than emitted. Example: style Simple with
            // a string uuid schema gives "Simple string(uuid)"; with no style the datatype is just
            // "string(uuid)".
            if (parameterColumn.Length == 1)
            {
                if (string.IsNullOrEmpty(currentParameterColumn.Datatype))
                {
                    currentParameterColumn.Datatype = parameterColumn[0].Datatype;
                }
                else
                {
                    currentParameterColumn.Datatype = string.IsNullOrEmpty(parameterColumn[0].Datatype)
                        ? currentParameterColumn.Datatype
                        : currentParameterColumn.Datatype + " " + parameterColumn[0].Datatype;
                }

                yield return currentParameterColumn;
            }
        }
    }

    /// <summary>
    /// Uses the schema of the first entry in the request body's content map. The "Request body"
    /// folder takes the body's required flag and description, and is yielded only if the schema
    /// produced columns.
    /// </summary>
    private static IEnumerable<ColumnSynchronizationObject>? GetRequestBodyColumns(
        OpenAPIPathOperationItem pathOperationItem, ColumnSynchronizationObject parentColumn)
    {
        // On an empty content map FirstOrDefault returns a default pair whose Value is null, so
        // the chain ends in null and nothing is yielded.
        var requestBodySchema =
            pathOperationItem.Operation?.RequestBody?.Content?.FirstOrDefault().Value?.Schema;

        if (requestBodySchema is null)
        {
            yield break;
        }

        var requestBodyColumn = new ColumnSynchronizationObject
        {
            Name = REQUEST_BODY_COLUMN_NAME,
            Type = VIRTUAL_COLUMNS_TYPE,
            Nullable = !pathOperationItem.Operation.RequestBody.Required,
            Description = pathOperationItem.Operation.RequestBody?.Description
        };

        AddChildColumn(parentColumn, requestBodyColumn);

        var requestBodyColumns = GetColumnSynchronizationObjectsFromOpenAPISchema(
            pathOperationItem.Operation.RequestBody.Content.First().Value.Schema,
            requestBodyColumn).ToArray();
        if (!requestBodyColumns.Any())
        {
            yield break;
        }

        yield return requestBodyColumn;

        foreach (var requestChildColumn in requestBodyColumns)
        {
            yield return requestChildColumn;
        }
    }

    /// <summary>
    /// Mirrors GetInputColumns for responses. The Response root, with an id like
    /// "OUTPUT_getPet_1_Response", is emitted only when at least one response produced columns, and
    /// the response columns follow it.
    /// </summary>
    public static IEnumerable<ColumnSynchronizationObject> GetOutputColumns(
        OpenAPIPathOperationItem pathOperationItem, string? databaseName)
    {
        if (pathOperationItem.Operation?.Responses is null)
        {
            yield break;
        }

        var mainResponseColumn = new ColumnSynchronizationObject
        {
            DatabaseName = databaseName,
            TableType = apiObjectType,
            TableName = pathOperationItem.Name,
            Name = MAIN_RESPONSE_COLUMN_NAME,
            Type = VIRTUAL_COLUMNS_TYPE,
            Level = 1,
            ExternalId = MainResponseColumnExternalId(pathOperationItem.OperationExternalId)
        };

        var responseColumns = GetResponseColumns(pathOperationItem, mainResponseColumn).ToArray();

        if (!responseColumns.Any())
        {
            yield break;
        }

        yield return mainResponseColumn;

        foreach (var responseColumn in responseColumns)
        {
            yield return responseColumn;
        }
    }

    /// <summary>
    /// For each response key, such as "200" or "default", yields a status-code folder even when the
    /// response has no content. Under it come the columns of the first content entry's schema, then
    /// the response headers.
    /// </summary>
    private static IEnumerable<ColumnSynchronizationObject> GetResponseColumns(
        OpenAPIPathOperationItem pathOperationItem, ColumnSynchronizationObject parentColumn)
    {
        foreach (var response in pathOperationItem.Operation.Responses)
        {
            var responseCodeColumn = new ColumnSynchronizationObject
            {
                Name = response.Key,
                Type = VIRTUAL_COLUMNS_TYPE,
                Description = response.Value.Description,
                Datatype = HTTP_STATUS_CODE_COLUMN_DATATYPE
            };

            AddChildColumn(parentColumn, responseCodeColumn);

            yield return responseCodeColumn;

            var responseColumnSchema = response.Value.Content?.FirstOrDefault().Value?.Schema;
            if (responseColumnSchema is not null)
            {
                foreach (var child in GetColumnSynchronizationObjectsFromOpenAPISchema(
                             response.Value.Content.FirstOrDefault().Value.Schema,
                             responseCodeColumn))
                {
                    yield return child;
                }
            }

            var headerColumns = GetHeaderColumns(responseCodeColumn, response.Value.Headers);
            foreach (var child in headerColumns)
            {
                yield return child;
            }
        }
    }

    private static string MainResponseColumnExternalId(string operationExternalId)
    {
        return MainColumnExternalId(MAIN_RESPONSE_EXTERNAL_ID_PREFIX, operationExternalId, MAIN_RESPONSE_COLUMN_NAME);
    }

    /// <summary>
    /// Wraps a response's headers in a "Response headers" folder. The folder is attached first so
    /// the header columns can derive their ids, and a null header map yields nothing.
    /// </summary>
    private static IEnumerable<ColumnSynchronizationObject> GetHeaderColumns(ColumnSynchronizationObject parentColumn,
        IDictionary<string, OpenApiHeader>? headers)
    {
        if (headers is null || parentColumn is null)
        {
            yield break;
        }

        var mainHeaderColumn = new ColumnSynchronizationObject
        {
            Name = RESPONSE_HEADER_COLUMN_NAME,
            Type = VIRTUAL_COLUMNS_TYPE
        };

        AddChildColumn(parentColumn, mainHeaderColumn);

        // Headers are mapped in dictionary order and materialized before deciding whether the
        // folder appears. It is yielded only when some header produced a column.
        var headerColumns = headers.SelectMany(header => GetHeaderColumn(mainHeaderColumn, header)).ToArray();

        if (!headerColumns.Any())
        {
            yield break;
        }

        yield return mainHeaderColumn;

        foreach (var responseColumn in headerColumns)
        {
            yield return responseColumn;
        }
    }

    /// <summary>
    /// Each header gets its own CUSTOM column, with the style name as its starting datatype. When
    /// the schema maps to exactly one column, that datatype is merged as for parameters, e.g.
    /// "Simple integer(int32)". Otherwise the header column is followed by whatever columns the
    /// schema produced.
    /// </summary>
    private static IEnumerable<ColumnSynchronizationObject> GetHeaderColumn(ColumnSynchronizationObject parentColumn,
        KeyValuePair<string, OpenApiHeader> header)
    {
        var responseColumn = new ColumnSynchronizationObject
        {
            Name = header.Key,
            Type = RESPONSE_HEADER_COLUMNS_TYPE,
            Description = header.Value?.Description,
            Datatype = header.Value?.Style?.ToString(),
            Nullable = header.Value?.Required == false
        };

        AddChildColumn(parentColumn, responseColumn);

        // With no schema, the header column is yielded on its own.
        if (header.Value?.Schema is null)
        {
            yield return responseColumn;
            yield break;
        }


        var responseHeaderColumn = GetColumnSynchronizationObjectsFromOpenAPISchema(header.Value.Schema, responseColumn).ToArray();

        if (responseHeaderColumn.Length == 1)
        {
            if (string.IsNullOrEmpty(responseColumn.Datatype))
            {
                responseColumn.Datatype = responseHeaderColumn[0].Datatype;
            }
            else
            {
                responseColumn.Datatype = string.IsNullOrEmpty(responseHeaderColumn[0].Datatype)
                    ? responseColumn.Datatype
                    : responseColumn.Datatype + " " + responseHeaderColumn[0].Datatype;
            }

            yield return responseColumn;
            yield break;
        }

        yield return responseColumn;

        foreach (var child in responseHeaderColumn)
        {
            yield return child;
        }
    }
}
