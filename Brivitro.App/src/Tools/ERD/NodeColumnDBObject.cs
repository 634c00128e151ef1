namespace Brivitro.App.Tools.ERD
{
    /// <summary>
    /// One column shown in a diagram node, as saved in the ERD node columns table. NodeColumnId is
    /// null until the row is saved.
    /// </summary>
    public class NodeColumnDBObject
    {
        public int? NodeColumnId { get; set; }

        public int AreaId { get; set; }

        public int NodeId { get; set; }

        public int ColumnId { get; set; }

        public string Name { get; set; }

        public string DataType { get; set; }

        public bool? Nullable { get; set; }
    }
}
