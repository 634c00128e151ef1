// Stand-in for the Neo4j.Driver package: the settings of a session.
namespace Neo4j.Driver
{
    public class SessionConfigBuilder
    {
        internal string Database { get; private set; }

        public SessionConfigBuilder WithDatabase(string database)
        {
            Database = database;
            return this;
        }
    }
}
