/*
 * Models a table-like object named by an ObjectIdentifier, with an alias, columns, key lists and a
 * Subtype string that starts as "TABLE". Every instance starts with empty column and key lists.
 * The string constructor marks names beginning with "@" as variables. ConsiderCteAsUpdatingTable
 * relabels Subtype when the name is a CTE. AddPrimaryKey records a key and makes the matching
 * columns non-nullable.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Parsers.Domain.Statements;

namespace Parsers.Domain
{
    public class Table
    {
        private string _alias;
        internal static readonly Table Empty = new Table();
        /// <summary>
        /// Identifier must be set before FullName or ToString is used; the parameterless
        /// constructor, and so Empty, leave it null.
        /// </summary>
        public string FullName => Identifier.ToString();
        public ObjectIdentifier Identifier { get; internal set; }

        public string Alias
        {
            get => _alias ?? string.Empty;
            // Setting null stores empty, so Alias never reads as null.
            internal set => _alias = value ?? string.Empty;
        }

        public bool IsVariable { get; internal set; }

        /// <summary>
        /// Newtonsoft.Json leaves the column list out when serializing, but the key lists are still
        /// written.
        /// </summary>
        [JsonIgnore] public List<Column> Columns { get; internal set; }

        public List<PrimaryKey> PrimaryKeys { get; internal set; }

        public List<ForeignKey> ForeignKeys { get; internal set; }

        public List<UniqueKey> UniqueKeys { get; internal set; }

        public string Subtype { get; internal set; }

        public Table()
        {
            Columns = new List<Column>();
            PrimaryKeys = new List<PrimaryKey>();
            ForeignKeys = new List<ForeignKey>();
            UniqueKeys = new List<UniqueKey>();
            Subtype = "TABLE";
        }

        public Table(string name, string schema = null, string database = null, string server = null) : this()
        {
            Identifier = new ObjectIdentifier(name, schema, database, server);

            // StartsWith is called on name, so name must not be null. Example: "@t" sets
            // IsVariable to true and "t" leaves it false.
            if (name.StartsWith("@"))
                IsVariable = true;
        }

        public override string ToString()
        {
            return FullName;
        }

        internal static Table New(ObjectIdentifier identifier, string alias = null)
        {
            return new Table
            {
                Identifier = identifier,
                Alias = alias ?? string.Empty
            };
        }

        internal static Table New(string name, string alias = null, string schema = null, string db = null,
            string server = null)
        {
            return new Table
            {
                Identifier = new ObjectIdentifier(name, schema, db, server),
                Alias = alias ?? string.Empty
            };
        }

        internal static Table NewVariable(string name, string alias = null)
        {
            return new Table
            {
                IsVariable = true,
                Identifier = new ObjectIdentifier(name, null, null, null),
                Alias = alias ?? string.Empty
            };
        }

        /// <summary>
        /// Unlike the alias overload, this one keeps schema and database but sets no alias, so
        /// Alias reads as empty.
        /// </summary>
        internal static Table NewVariable(string name, string schema = null, string db = null)
        {
            return new Table
            {
                Identifier = new ObjectIdentifier(name, schema, db, null),
                IsVariable = true
            };
        }

        /// <summary>
        /// Only the Name part of the identifier is looked up, so a schema-qualified table whose
        /// Name is a CTE key also becomes "CTE". With a null dictionary nothing changes.
        /// </summary>
        internal void ConsiderCteAsUpdatingTable(Dictionary<string, Query> cte)
        {
            if (cte != null && cte.ContainsKey(this.Identifier.Name))
            {
                this.Subtype = "CTE";
            }
        }

        /// <summary>
        /// Every key column found in Columns is made non-nullable.
        /// </summary>
        internal void AddPrimaryKey(PrimaryKey primaryKey)
        {
            // The key is recorded before the column loop, so it is kept even when none of its
            // columns exist in Columns.
            this.PrimaryKeys.Add(primaryKey);

            // update column nullability
            foreach (var keyName in primaryKey.Columns)
            {
                // Only the first column whose Name equals the key name is changed, and key names
                // with no such column are skipped.
                var keyColumn = this.Columns.FirstOrDefault(c => c.Name.Equals(keyName));
                if (keyColumn == null) continue;
                keyColumn.Nullable = false;
            }
        }
    }
}
