/*
 * Reads glossary rows from the Databases table, which holds other object types too, and picks
 * glossaries by comparing each row's Type with the glossary type string. Most lookups project rows
 * to GlossaryObject or DocumentationForMenuObject through AutoMapper's ProjectTo, so the mapping
 * runs as part of the database query. Domain and area lookups keep a row when its DatabaseId is
 * among the ObjectId values of matching DomainLinks or AreaLinks rows. Title checks query the
 * table directly, while title numbers come from an SQL file run as a raw query.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class GlossaryRepository : Repository<Databases>, IGlossaryRepository
    {
	    /// <summary>
	    /// Resource name passed to SqlFileReader in GetTitleExistingNumbers.
	    /// </summary>
	    private const string SQLFILE_GET_TITLE_EXISTING_NUMBERS = "Select.Glossaries.GetTitleExistingNumbers.sql";

        /// <summary>
        /// Supplies the configuration used by every ProjectTo call in this class.
        /// </summary>
        private readonly IMapper mapper;

        public GlossaryRepository(RepositoryDbContext context, IMapper mapper) : base(context)
        {
            this.mapper = mapper;
        }

        /// <summary>
        /// Matches the exact title without checking Type, so any kind of row can be returned; null
        /// when none matches.
        /// </summary>
        public Databases GetByTitle(string title)
        {
            return table
                .FirstOrDefault(database => database.Title == title);
        }

        public List<GlossaryObject> GetGlossaries()
        {
            return table
                .Where(glossary => glossary.Type == SharedObjectTypeEnum.ObjectType.Glossary.TypeToString())
                .ProjectTo<GlossaryObject>(mapper.ConfigurationProvider)
                .ToList();
        }

        /// <summary>
        /// The filter runs after projection, so it compares the mapped DocumentationId; no Type
        /// filter is applied, and null comes back when nothing matches.
        /// </summary>
        public GlossaryObject GetGlossaryById(int documentationId)
        {
            return table
                .ProjectTo<GlossaryObject>(mapper.ConfigurationProvider)
                .FirstOrDefault(glossary => glossary.DocumentationId == documentationId);
        }

		/// <summary>
		/// Shared by the sync and async menu methods so both return the same filter and ordering;
		/// sorting uses the projected Title.
		/// </summary>
		private IQueryable<DocumentationForMenuObject> GetDataForMenuQueryable()
		{
			return table
                .Where(glossary => glossary.Type == SharedObjectTypeEnum.ObjectType.Glossary.TypeToString())
				.ProjectTo<DocumentationForMenuObject>(mapper.ConfigurationProvider)
				.OrderBy(menuObject => menuObject.Title);
		}

		public List<DocumentationForMenuObject> GetDataForMenu()
		{
			return GetDataForMenuQueryable()
				.ToList();
		}

		public async Task<List<DocumentationForMenuObject>> GetDataForMenuAsync()
		{
			return await GetDataForMenuQueryable()
				.ToListAsync();
		}

		public List<GlossaryObject> GetGlossariesByDomain(int domainId)
        {
			// The Type check sits on the link rows, not on the table row: a row is kept when a
			// glossary-typed DomainLinks entry for this domain points at its DatabaseId.
			string glossaryEnum = SharedObjectTypeEnum.ObjectType.Glossary.TypeToString();

			return table
				.Where(glossary => context.DomainLinks
											.Where(dl => dl.DomainId == domainId &&
														 dl.ObjectType == glossaryEnum)
											.Select(dl => dl.ObjectId)
											.Contains(glossary.DatabaseId))
				.ProjectTo<GlossaryObject>(mapper.ConfigurationProvider)
				.ToList();
		}

		public List<GlossaryObject> GetGlossariesByArea(int areaId)
		{
			// Same pattern as the domain lookup, but only links made directly to this area count;
			// child areas are ignored.
			string glossaryEnum = SharedObjectTypeEnum.ObjectType.Glossary.TypeToString();

			return table
				.Where(glossary => context.AreaLinks
											.Where(areaLink => areaLink.AreaId == areaId &&
															   areaLink.ObjectType == glossaryEnum)
											.Select(areaLink => areaLink.ObjectId)
											.Contains(glossary.DatabaseId))
				.ProjectTo<GlossaryObject>(mapper.ConfigurationProvider)
				.ToList();
		}

		public List<GlossaryObject> GetGlossariesByAreaIncludeNestedAreas(int areaId)
		{
			// The area set covers only three levels: the area, its children and their children.
			// For area 5 with child 8 and grandchild 12 (parent 8), the set is {5, 8, 12}; a child
			// of 12 is left out.
			string glossaryEnum = SharedObjectTypeEnum.ObjectType.Glossary.TypeToString();

			return table
				.Where(glossary => context.AreaLinks
					.Where(areaLink => areaLink.ObjectType == glossaryEnum &&
									   context.Areas
												.Where(area1 => area1.AreaId == areaId).Select(area1 => area1.AreaId)
												.Union(context.Areas
															  .Where(area2 => area2.ParentAreaId == areaId).Select(area2 => area2.AreaId))
												.Union(context.Areas
																 .Where(area2 => area2.ParentAreaId == areaId)
																 .Join(
																	   context.Areas,
                                                                       area2 => area2.AreaId,
																	   area3 => area3.ParentAreaId,
																	   (area2, area3) => area3.AreaId))
                                                                       .Contains(areaLink.AreaId))
					.Select(areaLink => areaLink.ObjectId)
					.Contains(glossary.DatabaseId))
				.ProjectTo<GlossaryObject>(mapper.ConfigurationProvider)
				.ToList();
		}

		/// <summary>
		/// Glossaries linked to the domain itself or to any area of the domain, at any depth,
		/// since every area carries the id of its domain.
		/// </summary>
		public List<GlossaryObject> GetGlossariesByDomainIncludeNestedAreas(int domainId)
		{
			// Because the two conditions are joined by OR on each table row, a glossary linked
			// both to the domain and to one of its areas still comes back once.
			string glossaryEnum = SharedObjectTypeEnum.ObjectType.Glossary.TypeToString();

			return table
				.Where(glossary => context.DomainLinks
											.Where(dl => dl.DomainId == domainId &&
														 dl.ObjectType == glossaryEnum)
											.Select(dl => dl.ObjectId)
											.Contains(glossary.DatabaseId)
								   || context.AreaLinks
											.Where(areaLink => areaLink.ObjectType == glossaryEnum &&
															   context.Areas
																	  .Where(area => area.DomainId == domainId)
																	  .Select(area => area.AreaId)
																	  .Contains(areaLink.AreaId))
											.Select(areaLink => areaLink.ObjectId)
											.Contains(glossary.DatabaseId))
				.ProjectTo<GlossaryObject>(mapper.ConfigurationProvider)
				.ToList();
		}

		public List<string> GetTitleExistingNumbers(string title)
		{
			// The query text comes from the SQL file, and the title is bound as the parameter
			// new_container_base_name.
			string query = new SqlFileReader().ReadSqlFile(SQLFILE_GET_TITLE_EXISTING_NUMBERS).GetQuery();
			return context.Database
				.SqlQueryRaw<string>(query, new SqlParameter("new_container_base_name", title))
				.ToList();
		}

        /// <summary>
        /// True only when the row with this id also has the Global class; Type is not checked.
        /// </summary>
        public bool Exists(int objectId)
        {
            return table.Any(glossary => glossary.DatabaseId == objectId
                                    && glossary.Class == SharedDatabaseClassEnum.DatabaseClass.Global.ClassToString());
        }

		/// <summary>
		/// Exact title match over all rows of any type, with no type or class filter.
		/// </summary>
		public bool CheckIfTitleExists(string newDatabaseBaseName)
		{
			return table.Any(glossary => glossary.Title == newDatabaseBaseName);
		}
	}
}
