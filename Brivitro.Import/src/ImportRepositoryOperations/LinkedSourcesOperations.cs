/*
 * Reads and writes linked-source records and looks up databases by name and host. It works on the
 * context supplied at construction. Updates are sent as raw SQL: the parameters are built from the
 * entity, Commands writes the statement text around them, and ExecuteSqlRaw from OperationsBase
 * runs it. Creation instead goes through EF change tracking and SaveChanges.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.ImportRepositoryOperationsCommands;
using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations
{
	internal class LinkedSourcesOperations : OperationsBase, ILinkedSourcesOperations
	{
		/// <summary>
		/// Writes the UPDATE statement text around the SqlParameter objects it is given. Only
		/// parameter names are embedded, and the values stay bound.
		/// </summary>
		private ILinkedSourcesOperationsCommands Commands { get; set; }
		public LinkedSourcesOperations(RepositoryDbContext context) : base(context)
		{
			Commands = new LinkedSourcesOperarationsCommands();
		}

		/// <summary>
		/// The same thirteen parameter objects go both to Commands, which produces the text, and to
		/// ExecuteSqlRaw, which binds the values. The user value comes from the caller, not from
		/// the entity.
		/// </summary>
		public void UpdateLinkedSource(LinkedSources linkedSourceForSynch, string user)
		{
			var linkedSourceIdParam = new SqlParameter("@linked_source_id", linkedSourceForSynch.LinkedSourceId);
			var nameParam = new SqlParameter("@name", linkedSourceForSynch.Name);
			var externalIdParam = new SqlParameter("@external_id", linkedSourceForSynch.ExternalId);
			var databaseIdParam = new SqlParameter("@database_id", linkedSourceForSynch.DatabaseId);
			var sourceParam = new SqlParameter("@source", linkedSourceForSynch.Source);
			var sourceDatabaseIdParam = new SqlParameter("@source_database_id", linkedSourceForSynch.SourceDatabaseId);
			var sqlDialectParam = new SqlParameter("@sql_dialect", linkedSourceForSynch.SqlDialect);
			var connectionJsonParam = new SqlParameter("@connection_details", linkedSourceForSynch.ConnectionDetails);
			var defaultSchemaParam = new SqlParameter("@default_schema", linkedSourceForSynch.DefaultSchema);
			var userParam = new SqlParameter("@user", user);
			var descriptionParam = new SqlParameter("@description", linkedSourceForSynch.Description);
			var descriptionPlainParam = new SqlParameter("@description_plain", linkedSourceForSynch.DescriptionPlain);
			var descriptionSearchParam = new SqlParameter("@description_search", linkedSourceForSynch.DescriptionSearch);

			// A parameter added to the Commands call but left out of this list would leave its
			// name unbound when the statement runs. The capacity of 13 matches the number of
			// parameters.
			var sqlParameters = new List<SqlParameter>(13)
			{
				linkedSourceIdParam,
				nameParam,
				externalIdParam,
				databaseIdParam,
				sourceParam,
				sourceDatabaseIdParam,
				sqlDialectParam,
				connectionJsonParam,
				defaultSchemaParam,
				userParam,
				descriptionParam,
				descriptionPlainParam,
				descriptionSearchParam,
			};

			string command =
				Commands.UpdateLinkedSource(linkedSourceIdParam, nameParam, externalIdParam, databaseIdParam,
					sourceParam, sourceDatabaseIdParam, sqlDialectParam, connectionJsonParam, 
					defaultSchemaParam, userParam, descriptionParam, descriptionPlainParam,
					descriptionSearchParam);
			
			ExecuteSqlRaw(command, sqlParameters, "UpdateLinkedSource");
		}

		/// <summary>
		/// SaveChanges also saves any other pending tracked changes on the shared context. The id
		/// is read from the entity after saving, because EF fills in a generated key at that point.
		/// </summary>
		public int CreateLinkedSource(LinkedSources linkedSourceForSynch)
		{
			Context.LinkedSources.Add(linkedSourceForSynch);
			Context.SaveChanges();
			
			return linkedSourceForSynch.LinkedSourceId;
		}

		/// <summary>
		/// Both filters are exact equality and the query runs at once. When nothing matches, an
		/// empty list is returned.
		/// </summary>
		public List<LinkedSources> GetLinkedSourcesForDocumentation(int databaseId, string source)
		{
			return Context.LinkedSources.Where(x => x.DatabaseId == databaseId && x.Source == source).ToList();
		}

		/// <summary>
		/// Databases are matched on exact name and host, so several rows with the same pair all
		/// come back.
		/// </summary>
		public List<Databases> GetDatabases(string name, string host)
		{
			return Context.Databases.Where(x => x.Name == name && x.Host == host).ToList();
		}
	}
}
