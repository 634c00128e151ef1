using Brivitro.Import.Interfaces;
using System;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// serverTime may be null. forbiddenCfName and hasParentObjects are supplied on each call, and
/// isCatalogImport defaults to false. The return value is the combined count of inserted, updated
/// and deleted rows.
/// </summary>
public interface ITmpImportObjectsOperations
{
	/// <summary>
	/// Updates tables with attributes imported from database, adds new tables etc.
	/// </summary>
	/// <param name="databaseId">Database ID</param>
	/// <param name="updateId">Synchronization ID</param>
	/// <param name="serverTime">Time on database server</param>
	/// <param name="appendOnlyImport">If objects should be updated or only new ones will be added</param>
	/// <returns>Number of rows inserted/updated/deleted</returns>
	int SynchronizeObjects(ITmpImportObjectsOperationsCommands tmpImportObjectsOperationsCommands,
		int databaseId, int updateId, int userId, string product,
		string productVersion, bool isSavingHistoryEnabled, DateTime? serverTime,
		string forbiddenCfName, bool appendOnlyImport, string userName, bool hasParentObjects, bool isCatalogImport = false);
}
