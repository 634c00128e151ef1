/*
 * Builds ObjectSynchronizationObject entries for Redshift objects from two sources. A reader row
 * is read by named columns and then handed to the base reader overload. A RedshiftCopyObject
 * instead sets table name, schema, script, location and external id with type Table, then calls
 * the parameterless base Initialize.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Redshift;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.RedashConnector.Models
{
    public class ObjectSynchronizationForRedshift : ObjectSynchronizationObject
    {
        public ObjectSynchronizationForRedshift(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(data);
        }

        public ObjectSynchronizationForRedshift(RedshiftCopyObject data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(data);
        }

        /// <summary>
        /// The reader must be positioned on a row that exposes every named column below.
        /// create_date and modify_date are read as nullable DateTime, so database nulls stay null.
        /// </summary>
        private void Initialize(DbDataReader data)
        {
            this.Name = data.Field<string>("name");
            this.Schema = data.Field<string>("schema");
            this.DatabaseName = data.Field<string>("database_name");
            this.Type = data.Field<string>("type");
            this.Subtype = data.Field<string>("subtype");
            this.Description = data.Field<string>("description");
            this.Definition = data.Field<string>("definition");
            this.CreateDate = data.Field<DateTime?>("create_date");
            this.ModifyDate = data.Field<DateTime?>("modify_date");
            this.FunctionType = data.Field<string>("function_type");
            this.Language = data.Field<string>("language");
            this.Location = data.Field<string>("location");
            // Passes the same reader to the base class after the named fields are set, so the base
            // setup runs last on this path.
            base.Initialize(data);
        }
        /// <summary>
        /// The copy-object path fixes Type to Table and leaves DatabaseName, Subtype, Description
        /// and both dates unset here.
        /// </summary>
        private void Initialize(RedshiftCopyObject data)
        {
            this.Name = data.Table;
            this.Schema = data.Schema;
            this.Definition = data.Script;
            this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Table);
            this.Location = data.Location;
            this.ExternalId = data.ExternalId;
            this.Initialize();
        }
    }
}
