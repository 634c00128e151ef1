/*
 * Holds one row of the erd_node table and fills itself from a DbDataReader in Initialize, which
 * reads each column by name with the Field extension. Positions stay nullable, while the width
 * gets a default size when none is read.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    /// <summary>
    /// For operations on erd_node (erd) table
    /// </summary>
    public class ErdNode : IInitializable
    {
        public int? Id { get; set; }
        public int TableId { get; set; }
        public int AreaId { get; set; }
        public int? PositionX { get; set; }
        public int? PositionY { get; set; }
        public string Color { get; set; }
        public int Width { get; set; }
        public string Title { get; set; }

        public const int DEFAULT_WIDTH = 220;

        public ErdNode()
        {
        }

        public void Initialize(DbDataReader data)
        {
            Id = data.Field<int>("node_id");
            TableId = data.Field<int>("table_id");
            AreaId = data.Field<int>("area_id");
            PositionX = data.Field<int?>("pos_x");
            PositionY = data.Field<int?>("pos_y");
            Color = data.Field<string>("color");
            // When Field<int?> returns null for width, Width becomes DEFAULT_WIDTH, so a node with
            // no stored width is 220 wide.
            Width = data.Field<int?>("width") ?? DEFAULT_WIDTH;
            Title = data.Field<string>("title");
        }
    }
}
