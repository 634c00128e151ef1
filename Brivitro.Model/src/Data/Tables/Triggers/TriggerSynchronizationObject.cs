/*
 * Carries one trigger read during synchronization, built either empty, from a DbDataReader row or
 * from a DataRow. Both data constructors store the custom field list first and then call the
 * inherited Initialize. ReadStandardColumns is the override that binds each property to its named
 * column through a setter lambda on a SynchronizationRecord.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;

namespace Brivitro.Model.Data.Tables.Triggers
{
    /// <summary>
    /// A trigger read from a source, with the events (insert, update, delete) and timing it fires on.
    /// </summary>
    public class TriggerSynchronizationObject : BaseSynchronizationObject
    {
        public TriggerSynchronizationObject()
        {
        }

        public TriggerSynchronizationObject(DbDataReader dbDataReader, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            // The list is stored before Initialize runs, so it is already set while the row is
            // read. The DataRow constructor keeps the same order.
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dbDataReader);
        }

        public TriggerSynchronizationObject(DataRow dataRow, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(dataRow);
        }

        public string DatabaseName { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string TriggerName { get; set; }
        public string Type { get; set; }
        public bool? Isupdate { get; set; }
        public bool? Isdelete { get; set; }
        public bool? Isinsert { get; set; }
        public bool? Isbefore { get; set; }
        public bool? Isafter { get; set; }
        public bool? Isinsteadof { get; set; }
        public bool? Disabled { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Each call gives the record a setter lambda for one property and the lower-case column
        /// name or names to read it from. The event and timing flags go through ReadBool into
        /// nullable bools.
        /// </summary>
        internal override void ReadStandardColumns(SynchronizationRecord record)
        {
            record.ReadString(value => DatabaseName = value, "database_name");
            record.ReadString(value => TableSchema = value, "table_schema");
            record.ReadString(value => TableName = value, "table_name");
            // TriggerName is the only property given two column names, trigger_name and name.
            // Every other property names exactly one column.
            record.ReadString(value => TriggerName = value, "trigger_name", "name");
            record.ReadString(value => Type = value, "type");
            record.ReadBool(value => Isupdate = value, "isupdate");
            record.ReadBool(value => Isdelete = value, "isdelete");
            record.ReadBool(value => Isinsert = value, "isinsert");
            record.ReadBool(value => Isbefore = value, "isbefore");
            record.ReadBool(value => Isafter = value, "isafter");
            record.ReadBool(value => Isinsteadof = value, "isinsteadof");
            record.ReadBool(value => Disabled = value, "disabled");
            record.ReadString(value => Definition = value, "definition");
            record.ReadString(value => Description = value, "description");
        }
    }
}
