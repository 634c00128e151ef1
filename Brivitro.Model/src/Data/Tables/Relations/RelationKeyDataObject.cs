/*
 * A stored relation key with a referencing (Fk) side and a referenced (Pk) side, each with
 * database, table, schema and column fields, filled from a reader.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Relations
{
    public class RelationKeyDataObject : IInitializable
    {
        /// <summary>
        /// Non-nullable, so an absent id reads as 0, while the ids of each side are nullable.
        /// </summary>
        public int TableRelationId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int? FkDatabaseId { get; set; }
        /// <summary>
        /// UseFkSchema and UsePkSchema are nullable, so each can be unset as well as true or false.
        /// </summary>
        public bool? UseFkSchema { get; set; }
        public string FkDatabase { get; set; }
        public int? FkTableId { get; set; }
        public string FkSchema { get; set; }
        public string FkTableName { get; set; }
        public string FkColumnPath { get; set; }
        public string FkColumnName { get; set; }
        public int? PkDatabaseId { get; set; }
        public bool? UsePkSchema { get; set; }
        public string PkDatabase { get; set; }
        public int? PkTableId { get; set; }
        public string PkSchema { get; set; }
        public string PkTableName { get; set; }
        public string PkColumnPath { get; set; }
        public string PkColumnName { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
