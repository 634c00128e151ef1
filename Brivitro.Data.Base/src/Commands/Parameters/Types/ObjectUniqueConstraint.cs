namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    /// <summary>
    /// A unique key or primary key of a documented table, with its columns.
    /// </summary>
    public class ObjectUniqueConstraint : BaseWithCustomFields
    {
        public int UniqueConstraintId { get; set; }
        public int TableId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsUserDefined { get; set; }
        public ObjectIdColumnId[] Columns { get; set; }

        public ObjectUniqueConstraint()
        {
        }
    }
}
