namespace Brivitro.App.Tools.ExtendedPropertiesExport
{
    /// <summary>
    /// One description to write to the source database: of a table-like object (Column empty) or
    /// of one of its columns. ObjectKeyword is the word the database's COMMENT statement uses for
    /// the object (TABLE, VIEW ...).
    /// </summary>
    public class DBDescription
    {
        public int ObjectId { get; set; }

        public string ObjectKeyword { get; set; }

        public string Schema { get; set; }

        public string Name { get; set; }

        public string Column { get; set; }

        public string Description { get; set; }

        public bool IsColumn => !string.IsNullOrEmpty(Column);

        public string FullName => string.IsNullOrEmpty(Schema)
            ? (IsColumn ? $"{Name}.{Column}" : Name)
            : (IsColumn ? $"{Schema}.{Name}.{Column}" : $"{Schema}.{Name}");
    }
}
