/*
 * Fetches objects and their details as typed synchronization results. GetObjects takes an
 * ImportQuery and optional already imported objects; columns, relations, unique constraints,
 * parameters and triggers take a query string plus the object rows to synchronize, while
 * dependencies take only a query.
 */
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Model.Data.Object;
using System.Collections.Generic;

namespace Brivitro.Import.Interfaces;

public interface ISynchronizeDatabase
{
	/// <summary>
	/// The in modifier passes the sequence reference read-only, so the method cannot reassign the
	/// caller's variable.
	/// </summary>
	ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null);
	ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize);
	RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize);
	UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize);
	/// <summary>
	/// canReadParameters defaults to true when callers omit it.
	/// </summary>
	ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true);
	TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize);
	DependenciesSynchronizationResult GetDependencies(string query);
}
