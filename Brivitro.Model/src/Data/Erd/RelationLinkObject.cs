/*
 * Holds one relation between two tables, filled by Initialize from columns such as link_id,
 * table_relation_id, pk_table_id and fk_table_id.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Erd
{
    public class RelationLinkObject : IInitializable
    {
        /// <summary>
        /// The only nullable id, so a NULL link_id stays null, while NULL in any of the int ids
        /// below becomes 0.
        /// </summary>
        public int? LinkId { get; set; }

        public int TableRelationId { get; set; }

        public int PkTableId { get; set; }

        public int FkTableId { get; set; }

        public string Source { get; set; }

        public string Status { get; set; }

        public string PkType { get; set; }

        public string FkType { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public bool? ShowLabel { get; set; }

        public bool? ShowJoinCondition { get; set; }

        public bool? Hidden { get; set; }

        public string LinkStyle { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
