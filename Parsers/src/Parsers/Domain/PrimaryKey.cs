using System.Collections.Generic;

namespace Parsers.Domain
{
    /// <summary>
    /// A primary key constraint: its name and the names of its columns.
    /// </summary>
    public class PrimaryKey
    {
        private string name { get; set; }

        public string Name
        {
            get => name ?? string.Empty;
            set => name = value ?? string.Empty;
        }

        public List<string> Columns { get; set; }

        public PrimaryKey()
        {
            Columns = new List<string>();
        }

        /// <summary>
        /// A key over one column, as a column-level PRIMARY KEY constraint declares it.
        /// </summary>
        public PrimaryKey(string column) : this()
        {
            Columns.Add(column);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
