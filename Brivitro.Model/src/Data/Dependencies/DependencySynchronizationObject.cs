/*
 * Dependency record read during synchronization, one per reference from a referencing object to a
 * referenced one, each named by server, database, schema, entity name and type. It also holds
 * caller-dependent, ambiguous and dependency-type values, all kept as strings, so flags such as
 * is_ambiguous are not converted to bool here. The constructors take a DbDataReader or a DataRow
 * and hand it to the inherited Initialize. ReadStandardColumns, overriding
 * BaseSynchronizationObject, maps each lower-case column name to its property through
 * SynchronizationRecord.ReadString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;

namespace Brivitro.Model.Data.Dependencies
{
    /// <summary>
    /// A dependency between two objects read from a source: the referencing object uses the referenced one.
    /// </summary>
    public class DependencySynchronizationObject : BaseSynchronizationObject
    {
        /// <summary>
        /// Leaves every property null for the caller to set.
        /// </summary>
        public DependencySynchronizationObject()
        {
        }

        public DependencySynchronizationObject(DbDataReader dbDataReader)
        {
            Initialize(dbDataReader);
        }

        public DependencySynchronizationObject(DataRow dataRow)
        {
            Initialize(dataRow);
        }

        public string ReferencingServer { get; set; }
        public string ReferencingDatabaseName { get; set; }
        public string ReferencingSchemaName { get; set; }
        public string ReferencingEntityName { get; set; }
        public string ReferencingType { get; set; }
        public string ReferencedServer { get; set; }
        public string ReferencedDatabaseName { get; set; }
        public string ReferencedSchemaName { get; set; }
        public string ReferencedEntityName { get; set; }
        public string ReferencedType { get; set; }
        public string IsCallerDependent { get; set; }
        public string IsAmbiguous { get; set; }
        public string DependencyType { get; set; }

        /// <summary>
        /// Each call pairs a setter lambda with a source column name, e.g.
        /// "referencing_entity_name" feeds ReferencingEntityName, so a renamed source column means
        /// changing only its string here.
        /// </summary>
        internal override void ReadStandardColumns(SynchronizationRecord record)
        {
            record.ReadString(value => ReferencingServer = value, "referencing_server");
            record.ReadString(value => ReferencingDatabaseName = value, "referencing_database_name");
            record.ReadString(value => ReferencingSchemaName = value, "referencing_schema_name");
            record.ReadString(value => ReferencingEntityName = value, "referencing_entity_name");
            record.ReadString(value => ReferencingType = value, "referencing_type");
            record.ReadString(value => ReferencedServer = value, "referenced_server");
            record.ReadString(value => ReferencedDatabaseName = value, "referenced_database_name");
            record.ReadString(value => ReferencedSchemaName = value, "referenced_schema_name");
            record.ReadString(value => ReferencedEntityName = value, "referenced_entity_name");
            record.ReadString(value => ReferencedType = value, "referenced_type");
            record.ReadString(value => IsCallerDependent = value, "is_caller_dependent");
            record.ReadString(value => IsAmbiguous = value, "is_ambiguous");
            record.ReadString(value => DependencyType = value, "dependency_type");
        }
    }
}
