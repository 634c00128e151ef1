/*
 * Reads and saves relationships between glossary terms. Some reads come from
 * Commands.Select.Glossaries queries, which are then sorted in memory. Parent and child links are
 * built from GlossaryTerms.ParentId, not from the relationship table. The two
 * ProcessSavingTermsRelationships overloads pick flagged items and run deletes, updates and
 * inserts inside one transaction. Updates are wrapped by dropping and re-adding a unique index
 * through SQL files, and any exception rolls the transaction back and returns false instead of
 * propagating.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
	public sealed class TermRelationshipRepository : Repository<GlossaryTermRelationships>, ITermRelationshipRepository
	{
		/// <summary>
		/// Resource names passed to SqlFileReader; the drop and re-create scripts are used together
		/// around every tracked update.
		/// </summary>
		private const string SQLFILE_ADD_UK_GLOSSARY_TERM_RELATIONSHIPS_INDEX = "Manipulation.Glossaries.Definition.AddUkGlossaryTermRelationshipsIndex.sql";
		private const string SQLFILE_REMOVE_UK_GLOSSARY_TERM_RELATIONSHIPS_INDEX = "Manipulation.Glossaries.Definition.RemoveUkGlossaryTermRelationshipsIndex.sql";
		public TermRelationshipRepository(RepositoryDbContext context) : base(context) { }

		/// <summary>
		/// Sorting happens in memory after the query returns: type sort order first, then related
		/// title, related id, then relationship title.
		/// </summary>
		public List<TermRelationshipObjectExtended> GetTermRelationships(int termId)
		{
			var result = Commands.Select.Glossaries.GetTermRelationships<TermRelationshipObjectExtended>(termId);
			return new List<TermRelationshipObjectExtended>(result.OrderBy(term => term.RelatedTermTypeSort).ThenBy(term => term.RelatedTermTitle).ThenBy(term => term.RelatedTermId).ThenBy(term => term.RelationshipTitle));
		}

		public List<TermRelationshipObjectSimple> GetTermParentChildRelationships(int termId)
		{
			// Terms whose ParentId equals termId, each labelled "CHILD".
			var termParentRelationships = context.GlossaryTerms
							.Where(term => term.ParentId == termId)
							.Select(term => new TermRelationshipObjectSimple()
							{
								RelationshipTitle = "CHILD",
								RelatedTermDatabaseId = term.DatabaseId,
								RelatedTermId = term.TermId,
								RelatedTermTitle = term.Title,
								RelatedTermTypeIconId = term.Type.IconId
							});
			// Starts from the term itself and joins its ParentId to another term's TermId. The
			// int? cast matches the nullable ParentId key, and a term with a null ParentId yields
			// no row.
			var termChildRelationships = context.GlossaryTerms
											.Where(term => term.TermId == termId)
											.Join(
												context.GlossaryTerms,
												child => child.ParentId,
												parent => (int?)parent.TermId,
												(child, parent) => parent)
											.Select(parentTerm => new TermRelationshipObjectSimple()
											{
												RelationshipTitle = "PARENT",
												RelatedTermDatabaseId = parentTerm.DatabaseId,
												RelatedTermId = parentTerm.TermId,
												RelatedTermTitle = parentTerm.Title,
												RelatedTermTypeIconId = parentTerm.Type.IconId
											});
			// Union drops duplicate projected rows before ordering by related title, id and label.
			return termChildRelationships.Union(termParentRelationships)
				.OrderBy(relation => relation.RelatedTermTitle)
				.ThenBy(relation => relation.RelatedTermId)
				.ThenBy(relation => relation.RelationshipTitle)
				.ToList();
		}

		/// <summary>
		/// Each type is returned once as stored with IsReverse false. Every non-symmetrical type
		/// appears a second time with Title and TitleReverse swapped and IsReverse true. For
		/// example, a non-symmetrical type 4 with Title A and TitleReverse B gives (4, A, false)
		/// then (4, B, true), because false sorts before true.
		/// </summary>
		public List<TermRelationshipTypeObject> GetTermRelationshipTypes()
		{

			var termRelationshipTypes = context.GlossaryTermRelationshipTypes
						.Select(x => new TermRelationshipTypeObject()
						{
							TypeId = x.TypeId,
							Title = x.Title,
							TitleReverse = x.TitleReverse,
							IsSymmetrical = x.IsSymmetrical,
							CreationDate = x.CreationDate,
							CreatedBy = x.CreatedBy,
							LastModificationDate = x.LastModificationDate,
							ModifiedBy = x.ModifiedBy,
							SourceId = x.SourceId,
							IsReverse = false
						});
			var symetricalTermRelationshipTypes = context.GlossaryTermRelationshipTypes
					.Where(type => type.IsSymmetrical == false)
					.Select(type => new TermRelationshipTypeObject()
					{
						TypeId = type.TypeId,
						Title = type.TitleReverse,
						TitleReverse = type.Title,
						IsSymmetrical = type.IsSymmetrical,
						CreationDate = type.CreationDate,
						CreatedBy = type.CreatedBy,
						LastModificationDate = type.LastModificationDate,
						ModifiedBy = type.ModifiedBy,
						SourceId = type.SourceId,
						IsReverse = true
					});
			return termRelationshipTypes.Union(symetricalTermRelationshipTypes)
				.OrderBy(relation => relation.TypeId)
				.ThenBy(relation => relation.IsReverse)
				.ToList();
		}

		public List<TermObjectWithRelationshipExtended> GetTermsAndTermRelationships(int? termId, int? termIdFilter)
		{
			var result = Commands.Select.Glossaries.GetTermsAndTermRelationships<TermObjectWithRelationshipExtended>(termId, termIdFilter);
			// Ordered in memory by type sort, related title, term id, then relationship title.
			return new List<TermObjectWithRelationshipExtended>(result.OrderBy(term => term.TypeSort).ThenBy(term => term.RelationshipRelatedTermTitle).ThenBy(term => term.TermId).ThenBy(term => term.RelationshipTitle));
		}

		/// <summary>
		/// Only selected and modified items are saved: new ones are inserted and the rest updated.
		/// Returns false without opening a transaction when there is nothing to do. Returns true
		/// after commit, or false after rollback on any exception.
		/// </summary>
		public bool ProcessSavingTermsRelationships(IEnumerable<TermObjectWithRelationshipExtended> items)
		{
			ArgumentNullException.ThrowIfNull(items, nameof(items));

			var termsToInsert = items.Where(term => term.IsSelected && term.IsNew && term.IsModified);
			var termsToUpdate = items.Where(term => term.IsSelected && false == term.IsNew && term.IsModified);

			if (false == termsToUpdate.Any() && false == termsToInsert.Any())
			{
				return false;
			}

			using var transaction = context.Database.BeginTransaction();
			try
			{
				// Updates run before inserts. The unique index is absent while the changed rows
				// are written and is restored after SaveChanges. If re-adding it throws, the catch
				// rolls back the whole transaction, including the drop.
				if (termsToUpdate.Any())
				{
					RemoveUkGlossaryTermRelationshipsIndexIfExists();
					// Casting to the base type selects the UpdateTermRelationships overload that
					// treats null ids as "keep the stored value".
					UpdateTermRelationships(termsToUpdate.Cast<TermObjectWithRelationship>().ToArray());
					context.SaveChanges();
					// Clearing the tracker detaches the saved entities, so the index script and
					// the insert step start with nothing pending.
					context.ChangeTracker.Clear();
					AddUkGlossaryTermRelationshipsIndexIfExists();
				}

				if (termsToInsert.Any())
				{
					InsertTermRelationships(termsToInsert.Cast<TermObjectWithRelationship>().ToArray());
					context.SaveChanges();
					context.ChangeTracker.Clear();
				}

				transaction.Commit();
				return true;
			}
			catch (Exception)
			{
				transaction.Rollback();
				return false;
			}
		}

		/// <summary>
		/// An item flagged as deleted is only deleted, even if it is also modified.
		/// </summary>
		public bool ProcessSavingTermsRelationships(IEnumerable<TermRelationshipObjectExtended> items)
		{
			ArgumentNullException.ThrowIfNull(items, nameof(items));

			var termsToDelete = items.Where(term => term.IsDeleted);
			var termsToUpdate = items.Where(term => term.IsModified && !term.IsDeleted);

			if (false == termsToDelete.Any() && false == termsToUpdate.Any())
			{
				return false;
			}

			using var transaction = context.Database.BeginTransaction();
			try
			{
				if (termsToDelete.Any())
				{
					// ExecuteDelete runs at once against the database, bypassing the change
					// tracker and SaveChanges, but inside the open transaction.
					DeleteTermsRelationship(termsToDelete.Select(term => term.RelationshipId).ToArray());
				}
				if (termsToUpdate.Any())
				{
					RemoveUkGlossaryTermRelationshipsIndexIfExists();
					UpdateTermRelationships(termsToUpdate.Cast<TermRelationshipObject>().ToArray());
					context.SaveChanges();
					context.ChangeTracker.Clear();
					AddUkGlossaryTermRelationshipsIndexIfExists();
				}
				transaction.Commit();
				return true;
			}
			catch (Exception)
			{
				transaction.Rollback();
				return false;
			}
		}

		/// <summary>
		/// .Value throws InvalidOperationException when the source, destination or type id is null.
		/// In the caller, that leads to rollback.
		/// </summary>
		private void InsertTermRelationships(IList<TermObjectWithRelationship> terms)
		{
			string userName = LoginStrategy.GetUserName();
			var toCreate = terms
				.Select(term => new GlossaryTermRelationships()
				{
					SourceTermId = term.RelationshipSourceTermId.Value,
					DestinationTermId = term.RelationshipDestinationTermId.Value,
					TypeId = term.RelationshipTypeId.Value,
					Description = term.RelationshipDescription,
					CreatedBy = userName,
					ModifiedBy = userName
				});

			// AddRange only stages the rows; they are written by the caller's SaveChanges.
			table.AddRange(toCreate);
		}

		private void UpdateTermRelationships(IList<TermObjectWithRelationship> terms)
		{
			// Items without a RelationshipId are skipped. A repeated RelationshipId makes
			// ToDictionary throw, which the caller turns into a rollback.
			var termsToUpdateDictionar = terms
				.Where(term => term.RelationshipId.HasValue)
				.ToDictionary(term => term.RelationshipId.Value);

			// AsTracking makes the edits below visible to SaveChanges. ToList loads the matching
			// rows before they are modified.
			foreach (var existingTerm in table.AsTracking().Where(term => termsToUpdateDictionar.Keys.Contains(term.RelationshipId)).ToList())
			{
				var valuesToUpdate = termsToUpdateDictionar[existingTerm.RelationshipId];

				// A null type, source or destination keeps the stored value: a null
				// RelationshipTypeId over a stored TypeId of 3 leaves 3. Description is copied
				// even when null.
				existingTerm.TypeId = valuesToUpdate.RelationshipTypeId ?? existingTerm.TypeId;
				existingTerm.SourceTermId = valuesToUpdate.RelationshipSourceTermId ?? existingTerm.SourceTermId;
				existingTerm.DestinationTermId = valuesToUpdate.RelationshipDestinationTermId ?? existingTerm.DestinationTermId;
				existingTerm.Description = valuesToUpdate.RelationshipDescription;
				existingTerm.ModifiedBy = LoginStrategy.GetUserName();
			}
		}

		private void UpdateTermRelationships(IList<TermRelationshipObject> terms)
		{
			// RelationshipId is the key here without a null filter. Duplicate ids throw as in the
			// other overload.
			var termsToUpdateDictionar = terms.ToDictionary(term => term.RelationshipId);

			foreach (var existingTerm in table.AsTracking().Where(term => termsToUpdateDictionar.Keys.Contains(term.RelationshipId)).ToList())
			{
				var valuesToUpdate = termsToUpdateDictionar[existingTerm.RelationshipId];

				existingTerm.TypeId = valuesToUpdate.RelationshipTypeId ?? existingTerm.TypeId;
				// Unlike the other overload, source, destination and description are copied
				// unconditionally; only TypeId falls back to the stored value.
				existingTerm.SourceTermId = valuesToUpdate.SourceTermId;
				existingTerm.DestinationTermId = valuesToUpdate.DestinationTermId;
				existingTerm.Description = valuesToUpdate.Description;
				existingTerm.ModifiedBy = LoginStrategy.GetUserName();
			}
		}

		private void DeleteTermsRelationship(IList<int> itemIds)
		{
			table.Where(relation => itemIds.Contains(relation.RelationshipId))
					.ExecuteDelete();
		}

		private void RemoveUkGlossaryTermRelationshipsIndexIfExists()
		{
			// Executes on the context's connection, so it runs inside the transaction the caller
			// opened.
			string query = new SqlFileReader().ReadSqlFile(SQLFILE_REMOVE_UK_GLOSSARY_TERM_RELATIONSHIPS_INDEX).GetQuery();
			context.Database.ExecuteSqlRaw(query);
		}

		private void AddUkGlossaryTermRelationshipsIndexIfExists()
		{
			string query = new SqlFileReader().ReadSqlFile(SQLFILE_ADD_UK_GLOSSARY_TERM_RELATIONSHIPS_INDEX).GetQuery();
			context.Database.ExecuteSqlRaw(query);
		}
	}
}
