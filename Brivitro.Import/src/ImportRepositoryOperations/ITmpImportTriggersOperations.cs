using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// Takes the same history inputs as columns and parameters: userId, product, productVersion and
/// isSavingHistoryEnabled. The string user is passed separately.
/// </summary>
public interface ITmpImportTriggersOperations
{
	/// <summary>
	/// Synchronizes triggers
	/// </summary>
	/// <param name="databaseId">Database ID</param>
	/// <param name="updateId">Synchronization ID</param>
	/// <param name="userId">Synchronizing user ID</param>
	/// <param name="product">Product synchronizing</param>
	/// <param name="productVersion">Product version synchronizing</param>
	/// <param name="isSavingHistoryEnabled">Are changes history entries saved</param>
	/// <returns>Number of inserted/updated/deleted rows</returns>
	int SynchronizeTriggers(ITmpImportTriggersOperationsCommands tmpImportTriggersOperationsCommands,
		int databaseId, int updateId, int userId,
		string product, string productVersion, bool isSavingHistoryEnabled, bool appendOnlyImport, string user);
}
