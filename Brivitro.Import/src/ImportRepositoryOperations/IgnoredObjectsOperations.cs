/*
 * Removes and bulk-inserts ignored-object rows through the repository context it inherits from
 * ObjectsOperations.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.ImportRepositoryOperations
{
	internal class IgnoredObjectsOperations : ObjectsOperations, IIgnoredObjectsOperations
	{
		public IgnoredObjectsOperations(RepositoryDbContext context) : base(context) { }

		public void RemoveFromIgnored(List<IgnoredObjects> ignoredObjects)
		{
			foreach (var row in ignoredObjects)
			{
				// Each row sends its own ExecuteDelete, which runs straight in the database and
				// bypasses change tracking. A match needs name, schema, database id and object
				// type to be equal, so an empty list deletes nothing.
				Context.IgnoredObjects.Where(x => x.Name == row.Name && x.Schema == row.Schema && x.DatabaseId == row.DatabaseId && x.ObjectType == row.ObjectType).ExecuteDelete();
			}
		}

		public void BulkInsertIgnoredObjects(List<IgnoredObjects> ignoredObjects)
		{
			Context.BulkInsert(ignoredObjects, ImportUnitOfWork.BulkConfigStatic);
		}
	}
}
