/*
 * Holds one row of the erd_node_column table, linking a column to a node and an area with a
 * selected flag, and loads it by column name from a DbDataReader.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    /// <summary>
    /// For operations on erd_node_column (erd_column) table
    /// </summary>
    public class ErdNodeColumn : IInitializable
    {
        public int? Id { get; set; }
        public int AreaId { get; set; }
        public int? NodeId { get; set; }
        public int ColumnId { get; set; }
        public bool Selected { get; set; }

        public ErdNodeColumn()
        {

        }

        /// <summary>
        /// Reads the current row during construction, so the reader must already be positioned on a
        /// row.
        /// </summary>
        public ErdNodeColumn(DbDataReader data)
        {
            Initialize(data);
        }

        public void Initialize(DbDataReader data)
        {
            // Id and NodeId are read as nullable, unlike ColumnId and AreaId.
            Id = data.Field<int?>("node_column_id");
            NodeId = data.Field<int?>("node_id");
            ColumnId = data.Field<int>("column_id");
            Selected = data.Field<bool>("selected");
            AreaId = data.Field<int>("area_id");
        }
    }
}
