/*
 * Data object for a table looked up by database id that adds a subtype and a location. It is
 * presented to data lineage code through IDataLineageTableObject.
 */
using Brivitro.Model.Data.Common.Objects;

namespace Brivitro.Model.Data.Tables.Tables
{
    public class TableByDatabaseIdObject : BaseDataObject, Brivitro.Model.Data.Common.Interfaces.IDataLineageTableObject
    {
        public string Subtype { get; set; }
        public string Location { get; set; }

        /// <summary>
        /// These are explicit implementations, seen only through the interface. ObjectId forwards
        /// to the inherited Id, TypeAsString to ObjectType and SubtypeAsString to Subtype.
        /// </summary>
        int? Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.ObjectId => Id;
        /// <summary>
        /// The right-hand DatabaseId is the inherited member, not this one, because an explicit
        /// member cannot be reached by its simple name.
        /// </summary>
        int? Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.DatabaseId => DatabaseId;
        string Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.TypeAsString => ObjectType;
        string Brivitro.Model.Data.Common.Interfaces.IDataLineageObjectRow.SubtypeAsString => Subtype;
    }
}
