using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// Unlike the columns call, this one has no catalog flag, and its append-only argument is named
/// appendOnlyMode. The caller supplies the command set on each call, as for columns.
/// </summary>
public interface ITmpImportParametersOperations
{
	/// <summary>
	/// Synchronizes parameters
	/// </summary>
	/// <param name="objectTypes">Object types synchronized</param>
	/// <param name="databaseId">Database ID</param>
	/// <param name="updateId">Synchronization ID</param>
	/// <param name="userId">Synchronizing user ID</param>
	/// <param name="product">Product synchronizing</param>
	/// <param name="productVersion">Product version synchronizing</param>
	/// <param name="isSavingHistoryEnabled">Are changes history entries saved</param>
	/// <returns>Number of inserted/updated/deleted rows</returns>
	int SynchronizeParameters(
		ITmpImportParametersOperationsCommands tmpImportParametersOperationsCommands,
		string objectTypes, int databaseId, int updateId, int userId, string product,
		string productVersion, bool isSavingHistoryEnabled, bool appendOnlyMode, string user);
}
