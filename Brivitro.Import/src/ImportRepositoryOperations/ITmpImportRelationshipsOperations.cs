using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// The method name is SynchronizationRelationships, not SynchronizeRelationships; callers must use
/// that exact name.
/// </summary>
public interface ITmpImportRelationshipsOperations
{
	/// <summary>
	/// Synchronizes relationships
	/// </summary>
	/// <param name="databaseId">Database ID</param>
	/// <param name="updateId">Synchronization ID</param>
	int SynchronizationRelationships(ITmpImportRelationshipsOperationsCommands commands, int databaseId, int updateId, bool appendOnlyImport, string user);
}
