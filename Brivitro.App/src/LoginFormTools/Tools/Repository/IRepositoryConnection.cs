/*
 * Internal contract exposing the database type of a repository connection.
 */
using Brivitro.Data.Commands.Enums;

namespace Brivitro.App.LoginFormTools.Tools.Repository
{
    internal interface IRepositoryConnection
    {
        DatabaseType RepositoryType { get; }
    }
}
