using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// The caller passes the command set on each call rather than the implementation holding it. Both
/// the numeric userId and the string user are required. isCatalogImport defaults to false, so
/// callers that omit it get a non-catalog import.
/// </summary>
public interface ITmpImportColumnsOperations
{
	/// <summary>
	/// Synchronizes columns
	/// </summary>
	/// <param name="objectTypes">Object types synchronized</param>
	/// <param name="databaseId">Database ID</param>
	/// <param name="updateId">Synchronization ID</param>
	/// <param name="userId">Synchronizing user ID</param>
	/// <param name="product">Product synchronizing</param>
	/// <param name="productVersion">Product version synchronizing</param>
	/// <param name="isSavingHistoryEnabled">Are changes history entries saved</param>
	/// <returns>Number of inserted/updated/deleted rows</returns>
	int SynchronizeColumns(ITmpImportColumnsOperationsCommands tmpImportColumnsOperationsCommands,
		string objectTypes, int databaseId, int updateId, int userId, string product,
		string productVersion, bool isSavingHistoryEnabled, bool appendOnlyImport, string user, bool isCatalogImport = false);
}
