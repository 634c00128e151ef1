/*
 * Carries what is needed to reach a database: server name, an optional port, the authentication
 * kind, login, password and database name.
 */
namespace Brivitro.Repository.RepositoryAccess
{

    public class RepositoryConnection
    {
        public string ServerName { get; set; }
        public int? Port { get; set; }

        public RepositoryConnectionTypeEnum.RepositoryConnectionType RepositoryConnectionType { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }

        public string Database { get; set; }
    }
}
