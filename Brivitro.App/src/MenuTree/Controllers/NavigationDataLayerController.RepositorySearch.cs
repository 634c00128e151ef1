/*
 * Searches the navigation repository for entries whose names contain a search string and streams
 * the matches. Five queries each build NavigationSearchResult rows: objects matched by name, view,
 * procedure and function attributes, attributes of other listed types, schemas, and database,
 * server or model entries. Their union is ordered by pinned_level descending, then type_level,
 * sub_type_level and display_name. It is then grouped by identity key so each object or attribute
 * appears once, and enumerated asynchronously.
 */
using Brivitro.App.Data.Base.Extensions;
using Brivitro.App.Data.Helpers;
using Brivitro.App.Data.Repositories.Repository.Repositories.Navigation.Queries;
using Brivitro.App.MenuTree.Controllers.Interfaces;
using Brivitro.App.Tools;
using Brivitro.Model.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Brivitro.App.MenuTree.Controllers
{
	public partial class NavigationDataLayerController: INavigationDataLayerController
	{
		public async IAsyncEnumerable<IBaseMenuObject> GetSearchResultsAsync(string searchString, [EnumeratorCancellation] CancellationToken cancellationToken = default(CancellationToken))
		{
			// The type list is used both to filter object types and, through IndexOf, as the
			// fallback sort rank when type_sort is null; for example, a type at index 2 with no
			// type_sort gets type_level 2.
			var types = RepositoryHelper.GetAllObjectTypesAsString();
						
			// A null or empty string ends the stream with no results, since an empty Contains
			// would match every name.
			if (string.IsNullOrEmpty(searchString))
				yield break;

			// Matches objects by their own name; the self-join on database_id fetches the parent
			// database row, so objects in deleted databases are dropped and subtype carries the
			// database's type.
			var query1 =
				from o in RepositoryHelper.DB.objects
				join db in RepositoryHelper.DB.objects on o.database_id equals db.id
				where db.is_deleted == 0
					&& types.Contains(o.type)
					&& o.is_deleted == 0
					&& o.name.Contains(searchString)
				select new NavigationSearchResult
				{
					database_id = o.database_id,
					schema_id = o.schema_id,
					object_id = o.id,
					type = o.type,
					subtype = db.type,
					actual_name = o.name,
					display_name = o.name,
					pinned_level = 0,
					type_level = o.type_sort == null ? types.IndexOf(o.type) : o.type_sort.Value,
					sub_type_level = 0,
				};
			// Covers views, procedures and functions that are not history rows, matching on either
			// the object or the attribute name; the inner join yields one row per attribute and
			// needs at least one attribute. Because V, P and FN are not checked against the type
			// list, IndexOf can return -1 here.
			var query2 =
				from o in RepositoryHelper.DB.objects
				join db in RepositoryHelper.DB.objects on o.database_id equals db.id
				join a in RepositoryHelper.DB.attributes on new { o.id, o.database_id } equals new { id = a.object_id, a.database_id }
				where db.is_deleted == 0
					&& (o.type == "V" || o.type == "P" || o.type == "FN")
					&& o.is_deleted == 0
					&& o.is_history == 0
					&& (o.name.Contains(searchString) || a.name.Contains(searchString))
				select new NavigationSearchResult
				{
					database_id = o.database_id,
					schema_id = o.schema_id,
					object_id = o.id,
					subobject_id = a.column_id,
					type = o.type,
					subtype = db.type,
					actual_name = a.name,
					display_name = o.name,
					pinned_level = 0,
					type_level = o.type_sort == null ? types.IndexOf(o.type) : o.type_sort.Value,
					sub_type_level = 0
				};
			// Matches non-deleted attributes by name for any listed object type, keyed by the
			// attribute's column_id as subobject_id.
			var query3 =
				from o in RepositoryHelper.DB.objects
				join db in RepositoryHelper.DB.objects on o.database_id equals db.id
				join a in RepositoryHelper.DB.attributes on new { o.id, o.database_id } equals new { id = a.object_id, a.database_id }
				where db.is_deleted == 0
					&& a.is_deleted == 0
					&& o.is_deleted == 0
					&& types.Contains(o.type)
					&& a.name.Contains(searchString)
				select new NavigationSearchResult
				{
					database_id = o.database_id,
					schema_id = o.schema_id,
					object_id = o.id,
					subobject_id = a.column_id,
					type = o.type,
					subtype = db.type,
					actual_name = a.name,
					display_name = o.name,
					pinned_level = 0,
					type_level = o.type_sort == null ? types.IndexOf(o.type) : o.type_sort.Value,
					sub_type_level = 0
				};
			// Schema rows carry object_id 0 and type S; rows with database_id 0 are excluded, and
			// type_level 1 ranks them after the database-level rows from query5, which use 0.
			var query4 =
				from os in RepositoryHelper.DB.objectschemas
				where os.is_deleted != 1
					&& os.database_id != 0
					&& os.name.Contains(searchString)
				select new NavigationSearchResult
				{
					database_id = os.database_id,
					schema_id = os.id,
					object_id = 0,
					type = "S",
					actual_name = os.name,
					display_name = os.name,
					pinned_level = 0,
					type_level = 1,
					sub_type_level = 0
				};
			// Top-level entries are reported as type D; sub_type_level orders them DATABASE 0,
			// MODEL 1, SERVER 2.
			var query5 =
				from db in RepositoryHelper.DB.objects
				where db.is_deleted == 0 && (db.type == "DATABASE" || db.type == "SERVER" || db.type == "MODEL")
				where db.name.Contains(searchString)
				select new NavigationSearchResult
				{
					database_id = db.id,
					type = "D",
					subtype = db.type,
					actual_name = db.name,
					display_name = db.name,
					pinned_level = 0,
					type_level = 0,
					sub_type_level = db.type == "DATABASE" ? 0 : db.type == "MODEL" ? 1 : 2,
				};
			var query = query1.Union(query2).Union(query3).Union(query4).Union(query5)
				.OrderByDescending(x => x.pinned_level)
				.ThenBy(x => x.type_level)
				.ThenBy(x => x.sub_type_level)
				.ThenBy(x => x.display_name);
			// query2 and query3 can both return the same attribute of a view with different
			// actual_name values, which Union keeps; grouping on type, object, schema, database
			// and subobject keeps one row per key.
			var data = query.GroupBy(o => new { o.type, o.object_id, o.schema_id, o.database_id, o.subobject_id })
				.Select(o => o.FirstOrDefault());
			
			await foreach (var item in data.ToAsyncEnumerable())
			{
				yield return item;
			}
		}
	}
}
