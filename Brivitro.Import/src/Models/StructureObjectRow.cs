/*
 * Represents a table-like structure as an object row and gives it a list for its column
 * synchronization records. Both constructors copy the structure's id, schema, name, location,
 * language, external id and type from a TableObject. The second constructor also records a
 * synchronization state and a database id.
 */
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Import.Models
{
    public class StructureObjectRow : ObjectRow
    {
        /// <summary>
        /// The list starts empty, so callers can add columns without creating it first.
        /// </summary>
        public List<ColumnSynchronizationObject> Columns { get; set; } = new List<ColumnSynchronizationObject>();

        public StructureObjectRow() { }

        public StructureObjectRow(TableObject structure)
        {
            ObjectId = structure.Id;
            Schema = structure.Schema;
            Name = structure.Name;
            Location = structure.Location;
            Language = structure.Language;

            ExternalId = structure.ExternalId;
            Type = structure.ObjectTypeEnum;
            // The subtype string is parsed against Type, so Type must be assigned before this
            // line.
            Subtype = SharedObjectSubtypeEnum.StringToType(Type, structure.Subtype);
        }

        /// <summary>
        /// This repeats the first constructor's copying instead of chaining to it, so a field added
        /// there must also be added here.
        /// </summary>
        public StructureObjectRow(TableObject structure, SynchronizeStateEnum.SynchronizeState synchronizeState,
            int databaseId)
        {
            ObjectId = structure.Id;
            Schema = structure.Schema;
            Name = structure.Name;
            Location = structure.Location;
            Language = structure.Language;

            ExternalId = structure.ExternalId;
            Type = structure.ObjectTypeEnum;
            Subtype = SharedObjectSubtypeEnum.StringToType(Type, structure.Subtype);
            SynchronizeState = synchronizeState;
            DatabaseId = databaseId;
        }
    }
}
