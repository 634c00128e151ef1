using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// objectType and filter are plain strings; the result holds repository Reports entities, not
/// import rows.
/// </summary>
public interface IReportsOperations
{
	/// <summary>
	/// Gets table rows which describe reports to be deleted.
	/// Reports are mark for deletion if exists flag in table or in importing query meaning they do not exist in database anymore 
	/// </summary>
	/// <param name="databaseId">Database Id</param>
	/// <param name="objectType">Object type</param>
	/// <param name="filter">filter for object tree</param>
	/// <returns>List of object rows</returns>
	List<Reports> GetDeletedReports(int databaseId, string objectType, string filter);
}
