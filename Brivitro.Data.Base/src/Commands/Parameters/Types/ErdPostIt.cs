/*
 * Holds one row of the erd_post_it table and fills it from a DbDataReader in Initialize, reading
 * each column by name. Positions on all three axes stay nullable, while width and height get
 * default sizes when the reader yields null.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    /// <summary>
    /// For operations on erd_post_it (erd_postit) table
    /// </summary>
    public class ErdPostIt : IInitializable
    {
        public int Id { get; set; }
        public int AreaId { get; set; }
        public int? PositionX { get; set; }
        public int? PositionY { get; set; }
        public int? PositionZ { get; set; }
        public string Color { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Text { get; set; }
        public string TextPosition { get; set; }

        public const int DEFAULT_WIDTH = 220;
        /// <summary>
        /// Used as Height when the height column is read as null; together with DEFAULT_WIDTH a
        /// note with neither size stored comes out 220 by 24.
        /// </summary>
        public const int DEFAULT_HEIGHT = 24;

        public ErdPostIt()
        {
        }

        public void Initialize(DbDataReader data)
        {
            // Id is read as a plain int here, so the post_it_id column is expected to hold a
            // value.
            Id = data.Field<int>("post_it_id");
            AreaId = data.Field<int>("area_id");
            PositionX = data.Field<int?>("pos_x");
            PositionY = data.Field<int?>("pos_y");
            PositionZ = data.Field<int?>("pos_z");
            Color = data.Field<string>("color");
            Width = data.Field<int?>("width") ?? DEFAULT_WIDTH;
            Height = data.Field<int?>("height") ?? DEFAULT_HEIGHT;
            Text = data.Field<string>("text");
            TextPosition = data.Field<string>("text_position");
        }
    }
}
