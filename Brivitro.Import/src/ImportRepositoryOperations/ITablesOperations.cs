using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// One call covers tables, views and synonyms, with objectType passed as a string. The results are
/// repository Tables entities.
/// </summary>
public interface ITablesOperations
{
	/// <summary>
	/// Gets table rows which describe tables, views and synonyms to be deleted.
	/// Objects to be deleted are mark for deletion if exists flag in table or in importing query meaning they do not exist in database anymore 
	/// </summary>
	/// <param name="databaseId">Database Id</param>
	/// <param name="objectType">Object type</param>
	/// <param name="filter">filter for object tree</param>
	/// <returns>List of object rows</returns>
	List<Tables> GetDeletedTables(int databaseId, string objectType, string filter);
}
