using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// Takes no history inputs; appendOnlyMode and user are its only extra arguments.
/// </summary>
public interface ITmpImportUniqueConstraintsOperations
{
	/// <summary>
	/// Synchronizes unique constraints
	/// </summary>
	/// <param name="databaseId">Database ID</param>
	/// <param name="updateId">Synchronization ID</param>
	int SynchronizeUniqueConstraints(ITmpImportUniqueConstraintsOperationsCommands commands, int databaseId, int updateId, bool appendOnlyMode, string user);
}
