/*
 * Repository operations that remove entries from, or bulk insert entries into, the ignored objects
 * list.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

public interface IIgnoredObjectsOperations
{
	public void RemoveFromIgnored(List<IgnoredObjects> ignoredObjects);
	public void BulkInsertIgnoredObjects(List<IgnoredObjects> ignoredObjects);
}
