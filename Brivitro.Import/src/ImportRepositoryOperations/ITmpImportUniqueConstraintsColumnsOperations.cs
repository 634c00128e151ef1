using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// Takes the same inputs as the unique constraints call, but with its own command set.
/// </summary>
public interface ITmpImportUniqueConstraintsColumnsOperations
{
	/// <summary>
	/// Synchronizes unique constraints columns
	/// </summary>
	/// <param name="databaseId">Database ID</param>
	/// <param name="updateId">Synchronization ID</param>
	int SynchronizeUniqueConstraintColumns(ITmpImportUniqueConstraintsColumnsOperationsCommands commands, int databaseId, int updateId, bool appendOnlyImport, string user);
}
