/*
 * Records an ALTER TABLE statement with its position, its source text and its target table.
 */
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Domain.Statements
{
    public class AlterTable : IStatement
    {
        public Position Position { get; init; }
        public string Body { get; init; }
        public Table Table { get; internal set; }
        private AlterTable() { }

        internal AlterTable(Position pos, string body, Table table) { Position = pos; Body = body;  Table = table; }

        public override string ToString()
        {
            // Reads Table.FullName, so Table must be set; the private constructor leaves it null.
            return $"ALTER TABLE {Table.FullName} ; {Position}";
        }
    }
}
