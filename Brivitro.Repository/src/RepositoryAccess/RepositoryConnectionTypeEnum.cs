/*
 * Lists the ways the repository can authenticate and converts each supported one into the matching
 * SqlClient SqlAuthenticationMethod.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Repository.RepositoryAccess
{
    public static class RepositoryConnectionTypeEnum
    {
        public enum RepositoryConnectionType
        {
            SqlPassword = 0,
            WindowsAuthentication = 1,
            AzureAdPassword = 2,
            ActiveDirectoryServicePrincipal = 3
        }

        public static SqlAuthenticationMethod GetSqlServerAuthenticationMethod(RepositoryConnectionType repositoryConnectionType)
        {
            // WindowsAuthentication has no case here, so it falls to the default branch and throws
            // ArgumentOutOfRangeException, as does any integer cast to the enum that matches no
            // member.
            switch (repositoryConnectionType)
            {
                case RepositoryConnectionType.SqlPassword:
                    return SqlAuthenticationMethod.SqlPassword;
                // The AzureAdPassword member maps onto SqlClient's ActiveDirectoryPassword method.
                case RepositoryConnectionType.AzureAdPassword:
                    return SqlAuthenticationMethod.ActiveDirectoryPassword;
                case RepositoryConnectionType.ActiveDirectoryServicePrincipal:
                    return SqlAuthenticationMethod.ActiveDirectoryServicePrincipal;
                default:
                    throw new ArgumentOutOfRangeException(nameof(repositoryConnectionType), repositoryConnectionType, null);
            }
        }
    }
}
