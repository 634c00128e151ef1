using Brivitro.Import.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

/// <summary>
/// GetDeletedProcedures returns repository entity rows, while UpdateProceduresDefinitions takes
/// import-side ObjectRow items. The fully qualified Procedures name keeps the entity type
/// unambiguous. The updateId ties definition changes to one synchronization run.
/// </summary>
public interface IProceduresOperations
{
	/// <summary>
	/// Gets table rows which describe procedures to be deleted.
	/// Procedures are mark for deletion if exists flag in table or in importing query meaning they do not exist in database anymore 
	/// </summary>
	/// <param name="databaseId">Database Id</param>
	/// <param name="objectType">Object type</param>
	/// <param name="filter">filter for object tree</param>
	/// <returns>List of object rows</returns>
	List<Brivitro.Repository.EntityFrameworkModel.Models.Procedures> GetDeletedProcedures(int databaseId, string objectType, string filter);

	/// <summary>
	/// Updates all program objects that were registered to have new source code
	/// </summary>
	/// <param name="proceduresForSynchWithDefinitionsUpdated">Procedures which definition has changed and its body should be updated</param>
	/// <param name="databaseId">Database Id</param>
	/// <param name="updateId">Synchronization ID</param>
	void UpdateProceduresDefinitions(IEnumerable<ObjectRow> proceduresForSynchWithDefinitionsUpdated, int databaseId, int updateId);
}
