/*
 * Represents a parsed SELECT with its result columns, source tables, joins, raw text and position.
 * The three lists are readonly fields created in the constructor, so they are never null and only
 * their contents change. New fills them through AddRangeIfNotNull.
 */
using System.Collections.Generic;
using Parsers.Extensions;

namespace Parsers.Domain
{
    public class Select
    {
        /// <summary>
        /// One shared instance, so its lists are the same objects wherever Select.Empty is used.
        /// </summary>
        public static readonly Select Empty = new Select();
        public readonly List<Column> Columns;
        public string Body { get; set; }
        public readonly List<Table> Tables;
        public readonly List<Join> Joins;
        public Position Position { get; set; }

        public Select()
        {
            Columns = new List<Column>();
            Tables = new List<Table>();
            Joins = new List<Join>();
        }

        public static Select New(IEnumerable<Column> columns, IEnumerable<Table> tables, IEnumerable<Join> joins,
            string body, Position position)
        {
            var c = new Select
            {
                Body = body,
                Position = position
            };

            c.Columns.AddRangeIfNotNull(columns);
            c.Tables.AddRangeIfNotNull(tables);
            c.Joins.AddRangeIfNotNull(joins);

            return c;
        }
    }
}
