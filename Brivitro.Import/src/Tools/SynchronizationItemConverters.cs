/*
 * Turns the items gathered for a synchronization run into staging rows (the TmpImport entities)
 * plus ignored-object records. Each row is stamped with the target database id and the update id
 * of the run. Object rows map field by field. Columns, parameters, triggers, constraints,
 * relations and dependencies also get their owning object's type, blank names and schemas turned
 * into null, and custom field values. Those values are written by reflection onto any public
 * property whose name matches the field name. The owning object's type is resolved with helpers
 * that search the object rows passed in. All members are static and share no state, so calls can
 * be made in any order.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Dependencies;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Model.Data.Tables.Triggers;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Brivitro.Import.Tools
{
    /// <summary>
    /// Stateless holder of static converters. Each public method builds and returns a new entity
    /// from one source item and never keeps a reference to it.
    /// </summary>
    public class SynchronizationItemConverters
    {
        /// <summary>
        /// Builds the staging row for a table-like object row, copying identity, description,
        /// definition, parser metadata, parent-object and URL fields. Custom fields are applied
        /// last, so a custom field whose name matches one of these properties overwrites the value
        /// copied here.
        /// </summary>
        public static TmpImportTables ConvertObjectRowToTableForSynchronization(ObjectRow row, int databaseId, int updateId)
        {
            // The status code is "D" only when the row is marked Deleted; every other synchronize
            // state, including unchanged or updated ones, maps to "A". Row must not be null here,
            // because SynchronizeState is read directly.
            var status = row.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted ? "D" : "A";

            // Description keeps the raw text, while DescriptionPlain and DescriptionSource are
            // both filled from DescriptionSearch rather than from Description.
            var newObject = new TmpImportTables
            {
                Name = row.Name,
                Schema = row.Schema,
                DatabaseId = databaseId,
                ObjectType = row.TypeAsString,
                Subtype = row.SubtypeAsString,
                Description = row.Description,
                DescriptionPlain = row.DescriptionSearch,
                DescriptionSource = row.DescriptionSearch,
                Definition = row.Definition,
                DefinitionChecksum = row.DefinitionChecksum,
                DefinitionParserVersion = row.DefinitionParserVersion,
                DefinitionParserSqlDialect = row.DefinitionParserSqlDialect,
                Language = row.Language,
                DbmsCreationDate = row.DbmsCreationDate,
                DbmsLastModificationDate = row.DbmsLastModificationDate,
                UpdateId = updateId,
                Title = row.Title,
                ExternalId = row.ExternalId,
                Location = row.Location,
                Status = status,
                LinkedSourceId = row.LinkedSourceId,
                ParentObjectType = row.ParentObjectTypeAsString,
                ParentObjectName = row.ParentObjectName,
                ParentObjectSchema = row.ParentObjectSchema,
                ParentObjectExternalId = row.ParentObjectExternalId,
                Url = row.Url,
                EmbedUrl = row.EmbedUrl
            };

            // Passes the row's own custom field container. SetCustomFields returns without changes
            // when that container or its data is null.
            SetCustomFields(newObject, row?.CustomFields);

            return newObject;
        }

        /// <summary>
        /// Report variant of the object row conversion. Unlike the table and procedure variants, it
        /// does not copy the definition checksum, parser version or dialect, linked source,
        /// parent-object fields or location. Folder and URL fields depend on the concrete row type.
        /// </summary>
        public static TmpImportReports ConvertObjectRowToReportForSynchronization(ObjectRow row, int databaseId, int updateId)
        {
            var status = row.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted ? "D" : "A";

            var newObject = new TmpImportReports
            {
                Name = row.Name,
                Schema = row.Schema,
                DatabaseId = databaseId,
                ObjectType = row.TypeAsString,
                Subtype = row.SubtypeAsString,
                Description = row.Description,
                DescriptionPlain = row.DescriptionSearch,
                DescriptionSource = row.DescriptionSearch,
                Definition = row.Definition,
                Language = row.Language,
                DbmsCreationDate = row.DbmsCreationDate,
                DbmsLastModificationDate = row.DbmsLastModificationDate,
                UpdateId = updateId,
                Title = row.Title,
                ExternalId = row.ExternalId,
                Status = status
            };

            // Folder external id, embed URL and URL exist only on ReportObjectRow. For any other
            // ObjectRow these three properties keep their default values.
            if (row is ReportObjectRow reportRow)
            {
                newObject.FolderExternalId = reportRow.FolderExternalId;
                newObject.EmbedUrl = reportRow.EmbedUrl;
                newObject.Url = reportRow.Url;
            }

            SetCustomFields(newObject, row?.CustomFields);

            return newObject;
        }

        /// <summary>
        /// Procedure variant of the object row conversion. It copies the same fields as the table
        /// variant, including parser metadata and parent-object fields, but leaves out Location,
        /// Url and EmbedUrl.
        /// </summary>
        public static TmpImportProcedures ConvertObjectRowToProcedureForSynchronization(ObjectRow row, int databaseId, int updateId)
        {
            var status = row.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted ? "D" : "A";

            var newObject = new TmpImportProcedures
            {
                Name = row.Name,
                Schema = row.Schema,
                DatabaseId = databaseId,
                ObjectType = row.TypeAsString,
                Subtype = row.SubtypeAsString,
                Description = row.Description,
                DescriptionPlain = row.DescriptionSearch,
                DescriptionSource = row.DescriptionSearch,
                Definition = row.Definition,
                DefinitionChecksum = row.DefinitionChecksum,
                DefinitionParserVersion = row.DefinitionParserVersion,
                DefinitionParserSqlDialect = row.DefinitionParserSqlDialect,
                Language = row.Language,
                DbmsCreationDate = row.DbmsCreationDate,
                DbmsLastModificationDate = row.DbmsLastModificationDate,
                UpdateId = updateId,
                Title = row.Title,
                ExternalId = row.ExternalId,
                Status = status,
                LinkedSourceId = row.LinkedSourceId,
                ParentObjectType = row.ParentObjectTypeAsString,
                ParentObjectName = row.ParentObjectName,
                ParentObjectSchema = row.ParentObjectSchema,
                ParentObjectExternalId = row.ParentObjectExternalId
            };

            SetCustomFields(newObject, row?.CustomFields);

            return newObject;
        }

        /// <summary>
        /// Records an object that synchronization should skip. Only the identifying fields
        /// (database, name, schema, type string, external id) are kept, with no update id, status
        /// or description.
        /// </summary>
        public static IgnoredObjects ConvertObjectRowToIgnoredObject(int databaseId, ObjectRow objectRow)
        {
            return new IgnoredObjects
            {
                DatabaseId = databaseId,
                Name = objectRow.Name,
                Schema = objectRow.Schema,
                ObjectType = objectRow.TypeAsString,
                ExternalId = objectRow.ExternalId
            };
        }

        /// <summary>
        /// Builds the staging row for one column. The owning object's type comes from
        /// GetColumnObjectType, which may search objectsForSynch. Custom fields are read from the
        /// column item itself only when customFieldsSupport is supplied.
        /// </summary>
        public static TmpImportColumns ConvertColumnObjectToTmpImport(
            ColumnSynchronizationObject columnForSynchronization,
            int databaseId,
            int updateId,
            BaseCustomFieldsSupport customFieldsSupport,
            IEnumerable<ObjectRow> objectsForSynch)
        {
            // Blank or whitespace-only table name, schema, external id and data length are stored
            // as null rather than as empty text. Level is forced to be at least 1: a Level of 0 or
            // -2 becomes 1, while 3 stays 3.
            var column = new TmpImportColumns
            {
                DatabaseId = databaseId,
                UpdateId = updateId,

                ObjectName = string.IsNullOrWhiteSpace(columnForSynchronization.TableName) ? null : columnForSynchronization.TableName,
                ObjectSchema = string.IsNullOrWhiteSpace(columnForSynchronization.TableSchema) ? null : columnForSynchronization.TableSchema,
                ObjectExternalId = string.IsNullOrWhiteSpace(columnForSynchronization.TableExternalId) ? null : columnForSynchronization.TableExternalId,
                ObjectType = GetColumnObjectType(columnForSynchronization, objectsForSynch),
                Name = columnForSynchronization.Name,
                Datatype = columnForSynchronization.Datatype,
                OrdinalPosition = columnForSynchronization.Position,
                Description = columnForSynchronization.Description,
                DescriptionSource = columnForSynchronization.Description,
                ConstraintType = columnForSynchronization.ConstraintType,
                Nullable = columnForSynchronization.Nullable,
                DefaultValue = PrepareValue.ToStringWithoutBrackets(columnForSynchronization.DefaultValue),
                IsIdentity = columnForSynchronization.IsIdentity,
                IsComputed = columnForSynchronization.IsComputed,
                ComputedFormula = columnForSynchronization.ComputedFormula,
                DataLength = string.IsNullOrWhiteSpace(columnForSynchronization.DataLength) ? null : columnForSynchronization.DataLength,
                ExternalId = columnForSynchronization.ExternalId,
                ParentExternalId = columnForSynchronization.ParentExternalId,
                Path = columnForSynchronization.Path,
                Title = columnForSynchronization.Title,
                ItemType = columnForSynchronization.GetItemTypeForSynchronization(),
                Level = columnForSynchronization.Level > 0 ? columnForSynchronization.Level : 1,
            };

            // Without custom field support the column keeps no custom values. Otherwise a fresh
            // container is bound to the support object, filled from this column item, and its
            // values are copied onto the row.
            if(customFieldsSupport != null)
            {
                var customFieldContainer = new CustomFieldContainer(customFieldsSupport);
                customFieldContainer.RetrieveCustomFields(columnForSynchronization);

                SetCustomFields(column, customFieldContainer);
            }

            return column;
        }

        /// <summary>
        /// Builds the staging row for one procedure or function parameter. The owning object's type
        /// is resolved by GetProcedureObjectType, and custom fields are copied only when support is
        /// supplied.
        /// </summary>
        public static TmpImportParameters ConvertParameterObjectToTmpImport(
            ParameterSynchronizationObject parameterForSynchronization,
            int databaseId,
            int updateId,
            BaseCustomFieldsSupport customFieldsSupport,
            IEnumerable<ObjectRow> objectsForSynch)
        {
            // The name is taken from GetNameForSynchronization and then passed through
            // PrepareValue.ToString, not read from a plain Name property. Procedure name, schema
            // and object external id are null when blank, but Datatype and DataLength are copied
            // as they are.
            var parameter = new TmpImportParameters
            {
                DatabaseId = databaseId,
                UpdateId = updateId,

                ObjectName = string.IsNullOrWhiteSpace(parameterForSynchronization.ProcedureName) ? null : parameterForSynchronization.ProcedureName,
                ObjectSchema = string.IsNullOrWhiteSpace(parameterForSynchronization.ProcedureSchema) ? null : parameterForSynchronization.ProcedureSchema,
                ObjectExternalId = string.IsNullOrWhiteSpace(parameterForSynchronization.ObjectExternalId) ? null : parameterForSynchronization.ObjectExternalId,
                ObjectType = GetProcedureObjectType(parameterForSynchronization, objectsForSynch),
                Name = PrepareValue.ToString(parameterForSynchronization.GetNameForSynchronization()),
                OrdinalPosition = parameterForSynchronization.Position,
                Datatype = parameterForSynchronization.Datatype,
                Description = parameterForSynchronization.Description,
                DescriptionSource = parameterForSynchronization.Description,
                DataLength = parameterForSynchronization.DataLength,
                ParameterMode = parameterForSynchronization.ParameterMode
            };

            // Same custom field step as for columns: a per-parameter container is filled from the
            // parameter item and copied onto the staging row.
            if(customFieldsSupport != null)
            {
                var customFieldContainer = new CustomFieldContainer(customFieldsSupport);
                customFieldContainer.RetrieveCustomFields(parameterForSynchronization);

                SetCustomFields(parameter, customFieldContainer);
            }

            return parameter;
        }

        /// <summary>
        /// Builds the staging row for one trigger, copying its event flags (update, delete,
        /// insert), timing flags (before, after, instead of), disabled flag and definition. The
        /// table type is found by name lookup in GetTriggerObjectType.
        /// </summary>
        public static TmpImportTriggers ConvertTriggerObjectToTmpImport(
            TriggerSynchronizationObject triggerForSynchronization,
            int databaseId,
            int updateId,
            BaseCustomFieldsSupport customFieldsSupport,
            IEnumerable<ObjectRow> objectsForSynch)
        {
            // Only the schema is turned into null when blank; the table name is copied as is.
            // Subtype becomes the database-trigger string when Type equals "TA", and the
            // DML-trigger string for any other value. Type must not be null, because Equals is
            // called on it.
            var trigger = new TmpImportTriggers
            {
                DatabaseId = databaseId,
                UpdateId = updateId,

                ObjectName = triggerForSynchronization.TableName,
                ObjectSchema = string.IsNullOrWhiteSpace(triggerForSynchronization.TableSchema) ? null : triggerForSynchronization.TableSchema,
                ObjectType = GetTriggerObjectType(triggerForSynchronization, objectsForSynch),
                Name= triggerForSynchronization.TriggerName,
                OnUpdate = triggerForSynchronization.Isupdate,
                OnDelete = triggerForSynchronization.Isdelete,
                OnInsert = triggerForSynchronization.Isinsert,
                Before = triggerForSynchronization.Isbefore,
                After = triggerForSynchronization.Isafter,
                InsteadOf = triggerForSynchronization.Isinsteadof,
                Disabled = triggerForSynchronization.Disabled,
                Definition = triggerForSynchronization.Definition,
                Description = triggerForSynchronization.Description,
                Subtype = triggerForSynchronization.Type.Equals("TA") ? SharedObjectSubtypeEnum.TypeToString(
                        SharedObjectTypeEnum.ObjectType.Trigger,
                        SharedObjectSubtypeEnum.ObjectSubtype.databaseTrigger)
                    : SharedObjectSubtypeEnum.TypeToString(
                        SharedObjectTypeEnum.ObjectType.Trigger,
                        SharedObjectSubtypeEnum.ObjectSubtype.dmlTrigger)
            };

            // Custom fields are applied only when support is supplied, reading values from the
            // trigger item.
            if(customFieldsSupport != null)
            {
                var customFieldContainer = new CustomFieldContainer(customFieldsSupport);
                customFieldContainer.RetrieveCustomFields(triggerForSynchronization);

                SetCustomFields(trigger, customFieldContainer);
            }


            return trigger;
        }

        /// <summary>
        /// Builds the header row for a unique constraint or primary key. Member columns are
        /// produced separately by ConvertUniqueConstraintToTmpImportColumns from the same kind of
        /// item.
        /// </summary>
        public static TmpImportUniqueConstraints ConvertUniqueConstraintToTmpImport(
            UniqueConstraintSynchronizationObject constraintForSynchronization,
            int databaseId, int updateId, BaseCustomFieldsSupport customFieldsSupport)
        {
            // ObjectType is left null rather than resolved, so the owning table is identified only
            // by name and schema. IsPK decides whether this is stored as a primary key.
            var constraintToAdd = new TmpImportUniqueConstraints
            {
                DatabaseId = databaseId,
                UpdateId = updateId,
                ObjectName = constraintForSynchronization.TableName,
                ObjectSchema = string.IsNullOrWhiteSpace(constraintForSynchronization.TableSchema) ? null : constraintForSynchronization.TableSchema,
                ObjectType = null,
                Name = constraintForSynchronization.Name,
                PrimaryKey = constraintForSynchronization.IsPK,
                Disabled = constraintForSynchronization.Disabled,
                Description = constraintForSynchronization.Description
            };

            if (customFieldsSupport != null)
            {
                var customFieldContainer = new CustomFieldContainer(customFieldsSupport);
                customFieldContainer.RetrieveCustomFields(constraintForSynchronization);

                SetCustomFields(constraintToAdd, customFieldContainer);
            }

            return constraintToAdd;
        }

        /// <summary>
        /// Builds one constraint-to-column link row, naming the constraint, the column and its
        /// path. A multi-column constraint is expected to produce one such item per column.
        /// </summary>
        public static TmpImportUniqueConstraintsColumns ConvertUniqueConstraintToTmpImportColumns(
            UniqueConstraintSynchronizationObject constraintForSynchronization,
            int databaseId, int updateId)
        {
            // A missing ordinal position is stored as 0. For example, null becomes 0 and 2 stays
            // 2. ObjectType is null here as well.
            var constraintColumnToAdd = new TmpImportUniqueConstraintsColumns
            {
                DatabaseId = databaseId,
                UpdateId = updateId,
                ObjectName = constraintForSynchronization.TableName,
                ObjectSchema = string.IsNullOrWhiteSpace(constraintForSynchronization.TableSchema) ? null : constraintForSynchronization.TableSchema,
                ObjectType = null,
                ConstraintName = constraintForSynchronization.Name,
                ColumnName = constraintForSynchronization.ColumnName,
                OrdinalPosition = constraintForSynchronization.OrdinalPosition ?? 0,
                ColumnPath = constraintForSynchronization.ColumnPath
            };
            return constraintColumnToAdd;
        }

        /// <summary>
        /// Builds the header row for a relation between a referenced (PK) table and a referencing
        /// (FK) table. It decides for each side whether that side belongs to the database being
        /// documented.
        /// </summary>
        public static TmpImportRelations ConvertRelationshipToTmpImport(
            RelationSynchronizationObject relationshipSynchronizationObject,
            IImportDatabaseRow databaseRow,
            int databaseId,
            int updateId,
            BaseCustomFieldsSupport customFieldsSupport)
        {
            // Cardinality defaults to one-to-many (PkType "ONE", FkType "MANY"). A side counts as
            // current-database when its database name is blank or when
            // databaseRow.IsCurrentDocumentation accepts that name. For example, a blank
            // RefTableDatabaseName gives IsPkFromCurrentDatabase = true without calling
            // databaseRow.
            var relationshipToAdd = new TmpImportRelations
            {
                DatabaseId = databaseId,
                UpdateId = updateId,
                Name = relationshipSynchronizationObject.Name,
                PkTableDatabaseName = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.RefTableDatabaseName) ? null : relationshipSynchronizationObject.RefTableDatabaseName,
                FkTableDatabaseName = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.FkTableDatabaseName) ? null : relationshipSynchronizationObject.FkTableDatabaseName,
                PkTableSchema = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.RefTableSchema) ? null : relationshipSynchronizationObject.RefTableSchema,
                FkTableSchema = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.FkTableSchema) ? null : relationshipSynchronizationObject.FkTableSchema,
                PkTableName = relationshipSynchronizationObject.RefTableName,
                FkTableName = relationshipSynchronizationObject.FkTableName,
                PkType = "ONE",
                FkType = "MANY",
                IsPkFromCurrentDatabase = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.RefTableDatabaseName) || databaseRow.IsCurrentDocumentation(relationshipSynchronizationObject.RefTableDatabaseName),
                IsFkFromCurrentDatabase = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.FkTableDatabaseName) || databaseRow.IsCurrentDocumentation(relationshipSynchronizationObject.FkTableDatabaseName),
                Description = relationshipSynchronizationObject.Description,
                UpdateRule = relationshipSynchronizationObject.UpdateRule,
                DeleteRule = relationshipSynchronizationObject.DeleteRule,
            };

            // Only the Power BI relation subtype overrides the default cardinality with its own FK
            // and PK type values. The cast with as followed by is amounts to a single type test.
            if ((relationshipSynchronizationObject as RelationSynchronizationObjectForPowerBiReportsAndDatasets) is RelationSynchronizationObjectForPowerBiReportsAndDatasets powerBiRelation)
            {
                relationshipToAdd.FkType = powerBiRelation.FkTypeForSynchronization;
                relationshipToAdd.PkType = powerBiRelation.PkTypeForSynchronization;
            }

            // Custom fields for the relation are read from the relation item when support is
            // supplied.
            if (customFieldsSupport != null)
            {
                var customFieldContainer = new CustomFieldContainer(customFieldsSupport);
                customFieldContainer.RetrieveCustomFields(relationshipSynchronizationObject);

                SetCustomFields(relationshipToAdd, customFieldContainer);
            }

            return relationshipToAdd;
        }

        /// <summary>
        /// Builds one column-pair row of a relation, with the same database, schema and
        /// current-database rules as ConvertRelationshipToTmpImport. A multi-column relation is
        /// expected to produce one row per column pair.
        /// </summary>
        public static TmpImportRelationsColumns ConvertRelationshipToTmpImportColumn(
            RelationSynchronizationObject relationshipSynchronizationObject,
            IImportDatabaseRow databaseRow,
            int databaseId,
            int updateId)
        {
            // Column names and paths go through PrepareValue.ToString. OrdinalPosition goes
            // through PrepareValue.ToInt, and a null result becomes 0.
            var relationshipColumnToAdd = new TmpImportRelationsColumns
            {
                DatabaseId = databaseId,
                UpdateId = updateId,
                RelationName = relationshipSynchronizationObject.Name,
                PkTableDatabaseName = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.RefTableDatabaseName) ? null : relationshipSynchronizationObject.RefTableDatabaseName,
                FkTableDatabaseName = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.FkTableDatabaseName) ? null : relationshipSynchronizationObject.FkTableDatabaseName,
                PkTableSchema = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.RefTableSchema) ? null : relationshipSynchronizationObject.RefTableSchema,
                FkTableSchema = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.FkTableSchema) ? null : relationshipSynchronizationObject.FkTableSchema,
                PkTableName = relationshipSynchronizationObject.RefTableName,
                FkTableName = relationshipSynchronizationObject.FkTableName,
                PkColumnName = PrepareValue.ToString(relationshipSynchronizationObject.RefColumn),
                FkColumnName = PrepareValue.ToString(relationshipSynchronizationObject.FkColumn),
                PkColumnPath = PrepareValue.ToString(relationshipSynchronizationObject.ColumnPkPath),
                FkColumnPath = PrepareValue.ToString(relationshipSynchronizationObject.ColumnFkPath),
                OrdinalPosition = PrepareValue.ToInt(relationshipSynchronizationObject.OrdinalPosition) ?? 0,
                IsPkFromCurrentDatabase = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.RefTableDatabaseName) || databaseRow.IsCurrentDocumentation(relationshipSynchronizationObject.RefTableDatabaseName),
                IsFkFromCurrentDatabase = string.IsNullOrWhiteSpace(relationshipSynchronizationObject.FkTableDatabaseName) || databaseRow.IsCurrentDocumentation(relationshipSynchronizationObject.FkTableDatabaseName),
            };

            return relationshipColumnToAdd;
        }

        /// <summary>
        /// Maps one dependency between a referencing and a referenced entity, copying server,
        /// database, schema, type and name for each side. Only UpdateId is stamped; no database id
        /// is set on this row.
        /// </summary>
        public static TmpImportDependencies ConvertDependencyToTmpImport(DependencySynchronizationObject dependencySynchronizationObject, int updateId)
        {
            var dependency = new TmpImportDependencies
            {
                UpdateId = updateId,
                ReferencedServer = dependencySynchronizationObject.ReferencedServer,
                ReferencedDatabase = dependencySynchronizationObject.ReferencedDatabaseName,
                ReferencedSchema = dependencySynchronizationObject.ReferencedSchemaName,
                ReferencedType = dependencySynchronizationObject.ReferencedType,
                ReferencedName = dependencySynchronizationObject.ReferencedEntityName,
                ReferencingServer = dependencySynchronizationObject.ReferencingServer,
                ReferencingDatabase = dependencySynchronizationObject.ReferencingDatabaseName,
                ReferencingSchema = dependencySynchronizationObject.ReferencingSchemaName,
                ReferencingType = dependencySynchronizationObject.ReferencingType,
                ReferencingName = dependencySynchronizationObject.ReferencingEntityName,
                IsCallerDependent = dependencySynchronizationObject.IsCallerDependent,
                IsAmbiguous = dependencySynchronizationObject.IsAmbiguous,
                DependencyType = dependencySynchronizationObject.DependencyType
            };

            return dependency;
        }

        #region Private methods

        /// <summary>
        /// Copies custom field values onto any object by matching each field name to a public
        /// instance property, ignoring case. Fields with no matching or writable property are
        /// skipped silently.
        /// </summary>
        private static void SetCustomFields(
            object destination,
            CustomFieldContainer customFieldContainer)
        {
            // Entries with a null item or a null CustomField are dropped before the dictionary is
            // built, and each value comes from GetCustomFieldWithValue. Two entries with the same
            // FieldName would make ToDictionary throw an ArgumentException.
            var customFields = customFieldContainer?.CustomFieldsData?.Where(x => x?.CustomField != null).ToDictionary(
                    x => x.CustomField.FieldName,
                    x => x.CustomField.GetCustomFieldWithValue(x.FieldValue));

            // A null container or null CustomFieldsData leaves the destination unchanged.
            if (customFields == null)
                return;

            foreach (KeyValuePair<string, Brivitro.Model.Data.CustomFields.CustomFieldWithValue> field in customFields)
            {
                // The property lookup runs against the destination's runtime type. A field named,
                // for example, "field3" would match a public property named Field3.
                PropertyInfo property = destination.GetType().GetProperty(field.Key,
                    BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);

                // Read-only properties are skipped. SetValue assigns the field value as it is, so
                // its runtime type must suit the property's type, or the reflection call fails.
                if (property != null && property.CanWrite)
                {
                    property.SetValue(destination, field.Value.Value, null);
                }
            }
        }

        /// <summary>
        /// Returns the object type string for a column's owning object. If no type came with the
        /// column, it falls back to a search of the object rows.
        /// </summary>
        private static string GetColumnObjectType(
            ColumnSynchronizationObject columnForSynchronization,
            IEnumerable<ObjectRow> objectsForSynch)
        {
            // A type that came with the column wins over any lookup. ObjectObjectType is preferred
            // when it is not blank, and TableType is used otherwise.
            if (!string.IsNullOrWhiteSpace(columnForSynchronization.ObjectObjectType)
                || !string.IsNullOrWhiteSpace(columnForSynchronization.TableType))
                return !string.IsNullOrWhiteSpace(columnForSynchronization.ObjectObjectType) ? columnForSynchronization.ObjectObjectType : columnForSynchronization.TableType;

            // When the column carries a table external id, the first object row with the same
            // ExternalId is used. Otherwise the first row matching both schema and name is used.
            // With no match, tableObject is null.
            var tableObject = !string.IsNullOrWhiteSpace(columnForSynchronization.TableExternalId)
                ? objectsForSynch.FirstOrDefault(x => x.ExternalId == columnForSynchronization.TableExternalId)
                : objectsForSynch.FirstOrDefault(x => x.Schema == columnForSynchronization.TableSchema
                                                      && x.Name == columnForSynchronization.TableName);

            // A null object type value, for example when no row matched, is still passed to
            // TypeToString, and the result is whatever that method returns for null.
            return SharedObjectTypeEnum.TypeToString(tableObject?.ObjectTypeValue);
        }

        /// <summary>
        /// Returns the object type string for a parameter's owning procedure or function, in the
        /// same order of rules as GetColumnObjectType.
        /// </summary>
        private static string GetProcedureObjectType(
            ParameterSynchronizationObject parameterForSynchronization,
            IEnumerable<ObjectRow> objectsForSynch)
        {
            // An object type that came with the parameter is used when it is not blank, and no
            // lookup is made.
            if (!string.IsNullOrWhiteSpace(parameterForSynchronization.ObjectObjectType))
                return parameterForSynchronization.ObjectObjectType;

            // The lookup prefers the external id, and otherwise matches schema and procedure name
            // exactly. The first matching row wins.
            var procedureObject = !string.IsNullOrWhiteSpace(parameterForSynchronization.ObjectExternalId)
                ? objectsForSynch.FirstOrDefault(x => x.ExternalId == parameterForSynchronization.ObjectExternalId)
                : objectsForSynch.FirstOrDefault(x => x.Schema == parameterForSynchronization.ProcedureSchema
                                                      && x.Name == parameterForSynchronization.ProcedureName);

            return SharedObjectTypeEnum.TypeToString(procedureObject?.ObjectTypeValue);
        }

        /// <summary>
        /// Resolves the trigger's table type by name only. There is no carried-over type and no
        /// external-id match for triggers.
        /// </summary>
        private static string GetTriggerObjectType(TriggerSynchronizationObject triggerForSynchronization,
            IEnumerable<ObjectRow> objectsForSynch)
        {
            // Schema and table name are compared exactly with ==, so a trigger whose schema was
            // blank matches only an object row whose Schema holds the same value.
            var tableObject = objectsForSynch.FirstOrDefault(x =>
                x.Schema == triggerForSynchronization.TableSchema && x.Name == triggerForSynchronization.TableName);

            return SharedObjectTypeEnum.TypeToString(tableObject?.ObjectTypeValue);
        }

        #endregion
    }
}
