/*
 * A routine parameter read during synchronization can be built in three ways: from a DbDataReader
 * row, from a DataRow, or by copying a Snowflake parameter. The first two store the custom-field
 * list and then hand the source to the base Initialize. The Snowflake path sets each property
 * itself and calls the parameterless Initialize. ReadStandardColumns is this class's override for
 * mapping the named columns of a SynchronizationRecord onto properties. Clone and
 * GetNameForSynchronization work on an object that is already filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;

namespace Brivitro.Model.Data.Procedures.Parameters
{
    /// <summary>
    /// A parameter of a procedure or function read from a source.
    /// </summary>
    public class ParameterSynchronizationObject : BaseSynchronizationObject
    {
        public ParameterSynchronizationObject()
        {
        }

        public ParameterSynchronizationObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            // Assigned before Initialize so the custom-field list is already set when
            // initialization runs.
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dbDataReader);
        }

        public ParameterSynchronizationObject(DataRow dataRow, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dataRow);
        }

        /// <summary>
        /// A shallow copy (custom field values are shared with the original).
        /// </summary>
        /// <summary>
        /// A parameter of a Snowflake routine.
        /// </summary>
        public ParameterSynchronizationObject(Brivitro.Model.Data.Snowlfake.SnowflakeParameter parameter, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            // Copies fields one by one. ObjectObjectType is not copied and stays null, and
            // Initialize runs only after all values are in place.
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            DatabaseName = parameter.DatabaseName;
            ProcedureSchema = parameter.ProcedureSchema;
            ProcedureName = parameter.ProcedureName;
            ObjectExternalId = parameter.ObjectExternalId;
            Name = parameter.Name;
            Position = parameter.Position;
            Datatype = parameter.Datatype;
            DataLength = parameter.DataLength;
            ParameterMode = parameter.ParameterMode;
            Description = parameter.Description;
            Initialize();
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly. Strings cannot change, but
        /// ObjectsToLoadCustomFields and any other reference held by the base point to the same
        /// objects in both copies.
        /// </summary>
        public ParameterSynchronizationObject Clone()
        {
            return (ParameterSynchronizationObject)MemberwiseClone();
        }

        public string DatabaseName { get; set; }
        public string ProcedureSchema { get; set; }
        public string ProcedureName { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectObjectType { get; set; }
        public string Name { get; set; }
        public int? Position { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string ParameterMode { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Name stored for the parameter: the source name without surrounding spaces.
        /// </summary>
        public string GetNameForSynchronization()
        {
            // For example, " p_id " gives "p_id" and a null Name gives null; Name itself is not
            // changed.
            return Name?.Trim();
        }

        internal override void ReadStandardColumns(SynchronizationRecord record)
        {
            // Each call hands a setter lambda to ReadString or ReadInt instead of assigning a
            // returned value.
            record.ReadString(value => DatabaseName = value, "database_name");
            record.ReadString(value => ProcedureSchema = value, "procedure_schema");
            record.ReadString(value => ProcedureName = value, "procedure_name");
            record.ReadString(value => ObjectExternalId = value, "object_external_id");
            record.ReadString(value => ObjectObjectType = value, "object_type");
            record.ReadString(value => Name = value, "name");
            // Position lists two column names, "position" and "ordinal_position", while each read
            // around it names one.
            record.ReadInt(value => Position = value, "position", "ordinal_position");
            record.ReadString(value => Datatype = value, "datatype");
            record.ReadString(value => DataLength = value, "data_length");
            record.ReadString(value => ParameterMode = value, "parameter_mode");
            record.ReadString(value => Description = value, "description");
        }
    }
}
