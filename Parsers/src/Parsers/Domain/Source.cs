/*
 * Describes where a statement's data comes from: columns of a subquery, a bare unqualified name,
 * or table references. Each factory method starts from an empty Source and fills only the part it
 * needs. IsEmpty is true only while all three parts stay empty.
 */
using System.Collections.Generic;
using Parsers.Domain.Statements;
using Parsers.Extensions;

namespace Parsers.Domain
{
    public class Source
    {
        public bool IsEmpty => Columns.Count == 0 && string.IsNullOrEmpty(ObjectIdentifier) && TableRefs.Count == 0;

        public List<Column> Columns { get; internal init; } // column list from subquery e.g SELECT INTO #tmp SELECT [content,] * FROM (SELECT 1,2,3)
        internal string ObjectIdentifier { get; set; } // table references without schema e.g. SELECT * INTO FROM tmp
        public List<Table> TableRefs { get; internal init; } // table e.g. SELECT * INTO x.y.z FROM table;

        public Source()
        {
            Columns = new List<Column>();
            ObjectIdentifier = string.Empty;
            TableRefs = new List<Table>();
        }

        /// <summary>
        /// Only a non-empty schema produces a Table reference, and database is kept only in that
        /// case. Example: WithTable("t") sets ObjectIdentifier to "t", while WithTable("t", "dbo")
        /// adds a Table and leaves ObjectIdentifier empty. With name and schema both empty the
        /// result stays IsEmpty.
        /// </summary>
        internal static Source WithTable(string name, string schema = "", string database = "")
        {
            var c = new Source();

            if (schema.IsNotNullOrEmpty())
            {
                var table = new Table(name, schema, database, null);
                c.TableRefs.Add(table);
                return c;
            }

            if (name.IsNotNullOrEmpty())
            {
                c.ObjectIdentifier = name;
            }

            return c;
        }
        
        internal static Source WithTable(Table table)
        {
            var source = new Source();
            source.TableRefs.AddIfNotNull(table);
            return source;
        }

        internal static Source WithColumns(IEnumerable<Column> sourceColumns)
        {
            var c = new Source();
            c.Columns.AddRangeIfNotNull(sourceColumns);
            return c;
        }

        /// <summary>
        /// The subquery goes into TableRefs and its query's result columns into Columns. Its Query
        /// is read directly, so subquery must not be null.
        /// </summary>
        internal static Source WithSubquery(Subquery subquery)
        {
            var c = new Source();
            c.TableRefs.AddIfNotNull(subquery);
            c.Columns.AddRangeIfNotNull(subquery.Query.ResultColumns);
            return c;
        }

        /// <summary>
        /// When TryGetTableAsCte finds a CTE for the table, the source is built from that CTE as a
        /// subquery; otherwise it is built from the table itself.
        /// </summary>
        internal static Source CreateAsSubqueryOrTable(Dictionary<string, Query> cteData, Table table)
        {
            return cteData.TryGetTableAsCte(table, out var cte)
                ? Source.WithSubquery(cte)
                : Source.WithTable(table);
        }
    }
}
