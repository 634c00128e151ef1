/*
 * Repository operations for linked sources: create one and get back an integer, update one on
 * behalf of a user, and look up linked sources and databases.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

public interface ILinkedSourcesOperations
{
	void UpdateLinkedSource(LinkedSources linkedSourceForSynch, string user);
	int CreateLinkedSource(LinkedSources linkedSourceForSynch);
	List<LinkedSources> GetLinkedSourcesForDocumentation(int databaseId, string source);
	List<Databases> GetDatabases(string name, string host);
}
