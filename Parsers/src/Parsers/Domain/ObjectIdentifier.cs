using System.Linq;

namespace Parsers.Domain
{
    /// <summary>
    /// Name of a database object with the parts that qualify it; a part that is not written stays
    /// empty.
    /// </summary>
    public record ObjectIdentifier
    {
        /// <summary>
        /// Identifier with every part empty.
        /// </summary>
        public static readonly ObjectIdentifier Empty = new(string.Empty);

        public string Name { get; init; }
        public string Schema { get; init; }
        public string Database { get; init; }
        public string Server { get; init; }
        /// <summary>
        /// Database link (Oracle "name@link").
        /// </summary>
        public string LinkName { get; init; }

        public ObjectIdentifier(string name, string schema = null, string database = null, string server = null, string linkName = null)
        {
            Name = name ?? string.Empty;
            Schema = schema ?? string.Empty;
            Database = database ?? string.Empty;
            Server = server ?? string.Empty;
            LinkName = linkName ?? string.Empty;
        }

        /// <summary>
        /// The written parts joined with dots, e.g. "db.dbo.table"; a link name follows after "@".
        /// </summary>
        public override string ToString()
        {
            var name = string.Join(".", new[] { Server, Database, Schema, Name }.Where(p => !string.IsNullOrEmpty(p)));
            return string.IsNullOrEmpty(LinkName) ? name : name + "@" + LinkName;
        }
    }
}
