using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// Takes no user id, product or history flag, unlike the columns and parameters calls.
/// </summary>
public interface ITmpImportRelationshipsColumnsOperations
{
	/// <summary>
	/// Synchronizes relationship columns
	/// </summary>
	/// <param name="databaseId">Database ID</param>
	/// <param name="updateId">Synchronization ID</param>
	int SynchronizeRelationshipsColumns(ITmpImportRelationshipsColumnsOperationsCommands commands, int databaseId, int updateId, bool appendOnlyMode, string user);
}
