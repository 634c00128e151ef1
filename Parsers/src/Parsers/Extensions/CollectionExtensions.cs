/*
 * Extension methods that link parsed SQL pieces to what they refer to. They bind join conditions
 * and UPDATE SET columns to tables, derived tables and CTEs, and build named result columns from
 * select lists. They also connect UNION branch columns and CTE column lists back to their sources.
 * Most methods change the Column and Table objects passed in instead of copying them, so callers
 * see the changes on the shared objects. Several methods call
 * CallStackHelper.ThrowIfAboveCallStackCap on entry to stop runaway nesting.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Parsers.Extensions;

public static class CollectionExtensions
{
	/// <summary>
	/// Null joins are skipped. Every condition's Left is bound unconditionally, but Right is bound
	/// only when present.
	/// </summary>
	internal static void AssignTablesToSources(this IEnumerable<Join> joins, List<Table> tables, List<DerivedTable> derivedTables)
	{
		CallStackHelper.ThrowIfAboveCallStackCap();

		foreach (var join in joins)
		{
			if (join == null)
			{
				continue;
			}

			// DerivedTable entries go into a List<Table>, so derived tables are offered to
			// AssignTables as ordinary sources after the plain tables.
			var referralSources = new List<Table>(tables.Count + derivedTables.Count);
			referralSources.AddRange(tables);
			referralSources.AddRange(derivedTables);

			foreach (var condition in join.JoinConditions)
			{
				if (condition.Right is not null)
				{
					condition.Right.AssignTables(referralSources);
				}

				condition.Left.AssignTables(referralSources);
			}
		}
	}

	/// <summary>
	/// Pairs key columns with subquery columns by position and yields nothing if the counts differ.
	/// Being an iterator, the table-ref changes happen only as the caller enumerates, so taking
	/// just the first pair updates only that pair.
	/// </summary>
	internal static IEnumerable<UpdateColumn<Column, Column>> AssignSubqueryColumnsAsSource(
		this List<Column> keyColumns, Table updatingTable, List<Column> subqueryColumns)
	{
		if (keyColumns.Count != subqueryColumns.Count)
		{
			yield break;
		}

		for (var i = 0; i < keyColumns.Count; i++)
		{
			keyColumns[i].SetTableRefsToUpdatingTable(updatingTable);
			subqueryColumns[i].AssignUpdatingTableToSubqueryColumn(updatingTable);

			yield return new(keyColumns[i], subqueryColumns[i]);
		}
	}

	/// <summary>
	/// Every key column is paired with the same star column. Like the method above, the changes
	/// happen lazily during enumeration.
	/// </summary>
	internal static IEnumerable<UpdateColumn<Column, Column>> AssignStarColumnAsSource(
		this List<Column> keyColumns, Table updatingTable, Column starColumn)
	{
		foreach (var column in keyColumns)
		{
			column.SetTableRefsToUpdatingTable(updatingTable);

			yield return new(column, starColumn);
		}
	}

	/// <summary>
	/// Flattens one level only: a query column is replaced by its source columns, with nulls
	/// dropped. For example, [a, (SELECT x, y)] becomes [a, x, y]. Query columns nested inside x or
	/// y stay as they are.
	/// </summary>
	internal static IEnumerable<Column> UnwrapQueryColumns(
		this ICollection<Column> columns)
	{
		var result = new List<Column>(columns.Count);
		foreach (var column in columns)
		{
			if (column.IsQuery)
			{
				result.AddRangeIfNotNull(column.Source.Columns);
				continue;
			}

			result.Add(column);
		}

		return result;
	}

	/// <summary>
	/// Matches the name or the alias ignoring case and returns the first match, or null when
	/// nothing matches.
	/// </summary>
	internal static Table FindByNameOrAlias(this IEnumerable<Table> tables, string instanceToFind)
		=> tables.FirstOrDefault(t => t
			.Identifier.Name.Equals(instanceToFind, StringComparison.OrdinalIgnoreCase)
			|| t.Alias.Equals(instanceToFind, StringComparison.OrdinalIgnoreCase));

	internal static ICollection<DerivedTable> ConvertToSubqueries(
		this Dictionary<string, Query> derivedTables)
		=> derivedTables.Select(x => new DerivedTable(x.Key, x.Value)).ToList();

	/// <summary>
	/// Binds one UPDATE SET pair. The target column sees only the updating table, or its CTE when
	/// the updating table names one. The value column also sees the other sources and CTEs. A null
	/// half is returned as Column.Empty.
	/// </summary>
	internal static UpdateColumn<Column, Column> AssignColumnsReferences(
		this (Column First, Column Second) setClause, List<Table> tableSources, Table updatingTable, Dictionary<string, Query> cteData)
	{
		tableSources ??= new(0);
		cteData ??= new(0);

		// cte stays null when no CTE matches, so the `cte ?? updatingTable` expressions below fall
		// back to the table itself.
		cteData.TryGetTableAsCte(updatingTable, out var cte);

		if (setClause.First is not null)
		{
			AssignUpdateColumn(setClause.First, cte ?? updatingTable);
		}
		
		if (setClause.Second is not null)
		{
			AssignValueColumn(setClause.Second, cteData, tableSources, cte ?? updatingTable);
		}

		return new(setClause.First ?? Column.Empty, setClause.Second ?? Column.Empty);
	}

	/// <summary>
	/// CTE-free overload: both columns are bound to the same sources, and neither column is checked
	/// for null.
	/// </summary>
	internal static UpdateColumn<Column, Column> AssignColumnsReferences(
		this (Column First, Column Second) setClause, List<Table> tableSources)
	{
		tableSources ??= new(0);

		setClause.First.AssignTables(tableSources);
		setClause.Second.AssignTables(tableSources);

		return new(setClause.First, setClause.Second);
	}

	/// <summary>
	/// Looks up the table's name with plain string Equals, which is case-sensitive whatever
	/// comparer the dictionary uses. The new Cte keeps the table's alias.
	/// </summary>
	internal static bool TryGetTableAsCte(this Dictionary<string, Query> cteData, Table table, out Cte cte)
	{
		cte = null;

		if (cteData == null
			|| table == null)
		{
			return false;
		}

		var kvp = cteData.FirstOrDefault(c => c.Key.Equals(table.Identifier.Name));

		// A default KeyValuePair has a null key, which marks "no match".
		if (kvp.Key == null)
		{
			return false;
		}

		cte = new(kvp.Key, table.Alias, kvp.Value);

		return true;
	}

	/// <summary>
	/// Builds a case-insensitive dictionary from both inputs. If a key appears in both ignoring
	/// case, ToDictionary throws and the merge falls back to dict1 alone. For example, {"cte":q1}
	/// merged with {"CTE":q2} gives {"cte":q1}.
	/// </summary>
	internal static Dictionary<string, Query> MergeWith(this Dictionary<string, Query> dict1, Dictionary<string, Query> dict2)
	{
		dict1 ??= new();
		dict2 ??= new();

		try
		{
			return dict1
				.Concat(dict2)
				.ToDictionary(
					kvp => kvp.Key,
					kvp => kvp.Value,
					StringComparer.OrdinalIgnoreCase);
		}
		catch
		{
			return dict1;
		}
	}

	/// <summary>
	/// Only the first statement is examined. If it is not a T, the result is null, even if a later
	/// statement is a T.
	/// </summary>
	internal static T GetFirstStatementAs<T>(this IEnumerable<IStatement> statements)
		where T : class, IStatement
	{
		if (statements == null)
		{
			throw new NullReferenceException();
		}

		return statements.ToArray().FirstOrDefault() as T;
	}

	/// <summary>
	/// Each result column wraps its source column. It takes the source's alias; failing that, a
	/// function gets column_N, with N its 1-based position in the whole list; otherwise it takes
	/// the source name. [a, COUNT(*), b AS x] gives a, column_2, x. Null or empty input returns
	/// null.
	/// </summary>
	public static List<Column> IntoResultColumns(this ICollection<Column> sourceColumns)
	{
		if (sourceColumns == null || sourceColumns.Count == 0)
		{
			return null;
		}

		var result = new List<Column>(sourceColumns.Count);
		var count = 1;

		foreach (var sourceColumn in sourceColumns)
		{
			var name = string.IsNullOrEmpty(sourceColumn.Alias)
				? sourceColumn.IsFunction
					? $"column_{count}"
					: sourceColumn.Name
				: sourceColumn.Alias;

			var resultColumn = Column.NewResult(name);

			resultColumn.Source.Columns.Add(sourceColumn);

			result.Add(resultColumn);

			count++;
		}

		return result;
	}

	/// <summary>
	/// Builds a new dictionary with the same comparer, inserting keys in the reverse of the
	/// source's enumeration order. The source is left unchanged.
	/// </summary>
	internal static Dictionary<T1, T2> GetReversed<T1, T2>(this Dictionary<T1, T2> source)
	{
		var result = new Dictionary<T1, T2>(source.Count, source.Comparer);

		foreach(var key in source.Keys.Reverse())
		{
			result.Add(key, source[key]);
		}

		return result;
	}

	/// <summary>
	/// Appends spaces until the name is unused under the dictionary's comparer. With "cte" and "cte
	/// " already present, "cte" becomes "cte  ".
	/// </summary>
	public static void ChangeNameIfAlreadyExists(this Dictionary<string, Query> dict, ref string name)
	{
		if (name is null)
		{
			return;
		}

		while (dict.ContainsKey(name))
		{
			name = name + " ";
		}
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||: a column matches on its exact name when it has no object
	/// identifier, or when its identifier equals tableName.
	/// </summary>
	public static bool ContainsColumn(this IEnumerable<Column> columns, string name, string tableName)
		=> columns.Any(c => c.Name.Equals(name) && string.IsNullOrEmpty(c.Source.ObjectIdentifier) ||
		                   c.Name.Equals(name) && c.Source.ObjectIdentifier.Equals(tableName));

	/// <summary>
	/// Does nothing if either collection is null, and skips null items.
	/// </summary>
	public static void AddRangeIfNotNull<T>(
		this ICollection<T> target,
		IEnumerable<T> source)
	{
		if (source == null)
		{
			return;
		}

		if (target == null)
		{
			return;
		}

		foreach (var tableToAdd in source)
		{
			target.AddIfNotNull(tableToAdd);
		}
	}

	public static void AddIfNotNull<T>(this ICollection<T> target, T source)
	{
		if (source != null)
		{
			target.Add(source);
		}
	}

	/// <summary>
	/// Renames columns by position from the CTE's column list. ElementAt expects at least as many
	/// columns as names; extra columns keep their names.
	/// </summary>
	public static void AssignCTEColumnNames(
		this ICollection<Column> columns, ICollection<string> names)
	{
		if (columns == null || names == null)
		{
			return;
		}

		CallStackHelper.ThrowIfAboveCallStackCap();

		for (var i = 0; i < names.Count; i ++)
		{
			var column = columns.ElementAt(i);
			column.Name = names.ElementAt(i);

			if (!column.IsResult)
			{
				continue;
			}

			// cte columns with reference to column with alias e.g. WITH cte_name (column_with_different_name) AS (SELECT [alias] = ...)
			foreach (var unwrappedColumn in column.Source.Columns)
			{
				unwrappedColumn.Alias = names.ElementAt(i);
			}
		}
	}

	/// <summary>
	/// Links each result column to the same-position column of every non-null UNION branch. When
	/// the counts differ, only star cases are linked, and this path reads element 0 of both lists,
	/// so both must be non-empty.
	/// </summary>
	public static void AssignUnionColumns(this IList<Column> columns, ICollection<Select> unionsData)
	{
		CallStackHelper.ThrowIfAboveCallStackCap();

		if (columns == null || columns.Count == 0)
		{
			return;
		}

		if (unionsData == null || unionsData.Count == 0)
		{
			return;
		}

		foreach (var unionData in unionsData)
		{
			if (unionData == null)
			{
				continue;
			}

			if (unionData.Columns.Count != columns.Count)
			{
				if (columns[0].Source.Columns[0].IsStar)
				{
					columns[0].Source.Columns.AddRange(unionData.Columns);
				}

				if (unionData.Columns[0].IsStar)
				{
					foreach (var col in columns)
					{
						col.Source.Columns.Add(unionData.Columns[0]);
					}
				}

				continue;
			}

			for (var j = 0; j < unionData.Columns.Count; j++)
			{
				columns[j].Source.Columns.Add(unionData.Columns[j]);
			}
		}
	}

	/// <summary>
	/// Each table whose name is a CTE key becomes a Cte carrying the table's alias. Query and
	/// expression columns are then scanned, which also rewrites their references. A CTE used in
	/// several places is added once per use.
	/// </summary>
	internal static IReadOnlyCollection<Table> GetOnlyUsedCTEs(
		this Dictionary<string, Query> cteQueries,
		IEnumerable<Table> tables,
		IEnumerable<Column> columns)
	{
		if (cteQueries == null || tables == null)
		{
			return new List<Table>(0);
		}

		var result = new List<Table>(cteQueries.Count);

		foreach (var table in tables)
		{
			if (cteQueries.TryGetValue(table.Identifier.Name, out var query))
			{
				result.Add(new Cte(table.Identifier.Name, table.Alias, query));
			}
		}

		// `columns` is not null-checked like the other two arguments.
		foreach (var column in columns.Where(c => c.IsQuery || c.IsExpression))
		{
			result.AddRangeIfNotNull(cteQueries.ReplaceTableRefsIfAssignedCte(column));
		}

		return result;
	}

	/// <summary>
	/// Recurses through sources that have no table refs. Otherwise it removes the first ref that
	/// names a CTE, even when the CTE has no column of that name, and records the CTE only when
	/// such a column exists.
	/// </summary>
	private static IReadOnlyCollection<Cte> ReplaceTableRefsIfAssignedCte(
		this Dictionary<string, Query> cteQueries,
		Column column)
	{
		if (cteQueries == null || cteQueries.Count == 0 || column == null)
		{
			return new List<Cte>(0);
		}

		CallStackHelper.ThrowIfAboveCallStackCap();

		var result = new List<Cte>();

		foreach(var sourceColumn in column.Source.Columns)
		{
			if (sourceColumn.Source.TableRefs.Count == 0)
			{
				result.AddRange(cteQueries.ReplaceTableRefsIfAssignedCte(sourceColumn));
				continue;
			}

			var cteAsTable = sourceColumn.Source.TableRefs
				.FirstOrDefault(t => cteQueries.ContainsKey(t.Identifier.Name));

			if (cteAsTable == null)
			{
				continue;
			}

			sourceColumn.Source.TableRefs.Remove(cteAsTable);

			var cteColumn = cteQueries[cteAsTable.Identifier.Name].ResultColumns
				.FirstOrDefault(c => c.Name.Equals(sourceColumn.Name));
			if (cteColumn is not null)
			{
				sourceColumn.Source.ObjectIdentifier = cteAsTable.Identifier.Name;

				result.Add(new Cte(cteAsTable.Identifier.Name, cteAsTable.Alias, cteQueries[cteAsTable.Identifier.Name]));
			}
		}

		return result;
	}

	/// <summary>
	/// Drops tables whose full name or alias is a CTE key. A null cteQueries returns the same list
	/// instance, not a copy.
	/// </summary>
	public static List<Table> GetTablesWithoutCTEs(this List<Table> tables, Dictionary<string, Query> cteQueries)
	{
		var result = new List<Table>();

		if (tables == null)
		{
			return result;
		}

		if (cteQueries == null)
		{
			return tables;
		}

		foreach (var table in tables)
		{
			if (cteQueries.ContainsKey(table.FullName) || cteQueries.ContainsKey(table.Alias))
			{
				continue;
			}

			result.Add(table);
		}

		return result;
	}

	/// <summary>
	/// A schema-less target may really be an alias, as in UPDATE t ... FROM dbo.Orders t. It is
	/// swapped for the source table with that exact, case-sensitive alias, or kept when there is
	/// none.
	/// </summary>
	internal static void SetTableIfDefinedOnlyByAlias(this IEnumerable<Table> source, ref Table target)
	{
		if (!string.IsNullOrEmpty(target.Identifier.Schema) || source == null)
		{
			return;
		}

		var alias = target.Identifier.Name;
		var targetByAlias = source.FirstOrDefault(t => t.Alias.Equals(alias));
		if (targetByAlias == null)
		{
			return;
		}

		target = targetByAlias;
	}

	/// <summary>
	/// Skips constants and sequences. A column is linked to a result column with the same name, or
	/// to a star-sourced result column when it has no sources of its own. If nothing matches, the
	/// search recurses into its sources.
	/// </summary>
	internal static void AssignResultColumnsAsRefs(
		this IReadOnlyCollection<Column> colsToAssign, ICollection<Column> resultCols)
	{
		CallStackHelper.ThrowIfAboveCallStackCap();

		foreach (var col in colsToAssign)
		{
			if (col.IsConstant || col.IsSequence)
			{
				continue;
			}

			var resultCol = resultCols
				.FirstOrDefault(c => col.Name == c.Name
					|| (c.Source.Columns.FirstOrDefault().IsStar && col.Source.Columns.IsEmpty()));

			if (resultCol is not null)
			{
				col.Source.Columns.Add(resultCol);
				continue;
			}

			if (!col.Source.Columns.Any())
			{
				continue;
			}

			col.Source.Columns.AssignResultColumnsAsRefs(resultCols);
		}
	}

	internal static bool IsEmpty<T>(this ICollection<T> collection) => collection.Count == 0;

	/// <summary>
	/// The order matters: CTE refs inside a subquery are rewritten first, then AssignCTE runs, then
	/// CTE tables are removed so AssignTables only sees real tables and the updating table.
	/// </summary>
	private static void AssignValueColumn(this Column column
		, Dictionary<string, Query> cteData
		, List<Table> tableSources, Table updatingTable)
	{
		if (column == null)
		{
			return;
		}

		if (column.IsQuery)
		{
			cteData.ReplaceTableRefsIfAssignedCte(column);
		}

		column.AssignCTE(cteData, tableSources);
		tableSources = tableSources
			.GetTablesWithoutCTEs(cteData);

		column.AssignTables(tableSources, updatingTable);
	}

	/// <summary>
	/// No other sources are passed, so the SET target can only resolve against the updating table
	/// or its CTE.
	/// </summary>
	private static void AssignUpdateColumn(this Column column, Table updatingTable)
	{
		column.AssignTables(Enumerable.Empty<Table>(), updatingTable);
	}
}
