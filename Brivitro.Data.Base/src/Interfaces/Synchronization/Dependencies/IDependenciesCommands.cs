/*
 * Declares one operation that synchronizes dependency items for a host and database under an
 * update id, controlled by an appendOnlyImport flag.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Dependencies;
public interface IDependenciesCommands
{
    void SynchronizeDependencies(string host, string databaseName, DependencyForSynchronization[] items, int updateId, bool appendOnlyImport, DbTransaction transaction = null);
}
