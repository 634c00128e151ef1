/*
 * Models one column of a parsed SQL statement: its kind (reference, star, constant, expression,
 * function, query and others), its name and type text, and a Source that holds the tables and
 * child columns it derives from. Static factories build each kind with a suitable Source. Later
 * assignment passes walk and extend that Source: they attach tables, resolve references that point
 * at a CTE, and expand star columns per table. The recursive walks check the call-stack cap first,
 * so a very deep column tree raises OutOfCallStackSpaceException instead of overflowing the stack.
 */
using Parsers.Assignment;
using Parsers.Extensions;
using Parsers.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace Parsers.Domain;

public class Column
{
    /// <summary>
    /// The string properties keep nullable backing fields but map null to empty on both read and
    /// write, so the getters of Name, Alias, DataType and Length never return null.
    /// </summary>
    private string? _name;
    public string Name
    {
        get => _name ?? string.Empty;
        internal set => _name = value ?? string.Empty;
    }

    private string? _alias;
    internal string Alias
    {
        get => _alias ?? string.Empty;
        set => _alias = value ?? string.Empty;
    }

    public string? Def { get; internal set; }

    private string? _dataType;
    public string DataType
    {
        get => _dataType ?? string.Empty;
        internal set => _dataType = value ?? string.Empty;
    }

    private string? _length;
    public string Length
    {
        get => _length ?? string.Empty;
        internal set => _length = value ?? string.Empty;
    }

    public bool IsIdentity { get; internal set; } = false;

    public string? DefaultValue { get; internal set; }
    public string? ComputedValue { get; internal set; }

    public Position? Position { get; internal set; }

    /// <summary>
    /// The constructor gives each column a fresh Source, so Source is not null even for kinds whose
    /// factory does not set one; most factories replace it.
    /// </summary>
    public Source Source { get; internal set; }

    /// <summary>
    /// Each Is* property below compares Type with a single ColumnType value.
    /// </summary>
    public ColumnType Type { get; internal set; }
    public bool IsResult => Type is ColumnType.Result;
    public bool IsExpression => Type is ColumnType.Expression;
    public bool IsFunction => Type is ColumnType.Function;
    public bool IsConstant => Type is ColumnType.Const;
    public bool IsStar => Type is ColumnType.Star;
    public bool IsQuery => Type is ColumnType.Query;
    public bool IsReference => Type is ColumnType.Reference;
    public bool IsVariable => Type is ColumnType.Variable;
    public bool IsSequence => Type is ColumnType.Sequence;
    public bool IsDateOrTime => Type is ColumnType.DateOrTime;

    public bool Nullable { get; internal set; } = true;

    /// <summary>
    /// The constructor is internal, so code outside the assembly gets columns only from the parser,
    /// not by building them.
    /// </summary>
    internal Column()
    {
        Source = new Source();
    }

    /// <summary>
    /// A null alias is accepted despite the null-forgiving operator, because the Alias setter
    /// stores null as empty.
    /// </summary>
    internal static Column NewConstant(string name, string? alias = null, string? definition = null, Position? position = null)
    {
        return new Column()
        {
            Name = name,
            Alias = alias!,
            Type = ColumnType.Const,
            Def = definition,
            Position = position
        };
    }

    /// <summary>
    /// The table is known here only by its name parts, and Source.WithTable builds the table
    /// reference from them.
    /// </summary>
    internal static Column NewReference(string name, string? tableName = null, string? alias = null, string? tableSchema = null, string? tableDatabase = null)
    {
        return new Column()
        {
            Name = name,
            Alias = alias ?? string.Empty,
            Source = Source.WithTable(tableName, tableSchema, tableDatabase),
            Type = ColumnType.Reference
        };
    }

    internal static Column NewReference(string name, Table table, string? alias = null)
    {
        return new Column()
        {
            Name = name,
            Alias = alias ?? string.Empty,
            Source = Source.WithTable(table),
            Type = ColumnType.Reference
        };
    }

    /// <summary>
    /// Expression columns get no Name, so Name reads as empty; the columns used inside the
    /// expression become the Source columns.
    /// </summary>
    internal static Column NewExpression(string? alias, string? def, Position position, IEnumerable<Column>? subColumns = null)
    {
        return new Column()
        {
            Alias = alias ?? string.Empty,
            Def = def,
            Position = position,
            Type = ColumnType.Expression,
            Source = Source.WithColumns(subColumns)
        };
    }

    /// <summary>
    /// The sequence is stored as a table built from its name, schema and database, so a sequence
    /// column can be traced like a table column.
    /// </summary>
    internal static Column NewSequence(string sequenceColumnName, string sequenceName, string sequenceSchema, string sequenceDatabase, string? alias, string? def, Position position)
    {
        return new Column()
        {
            Alias = alias ?? string.Empty,
            Def = def ?? string.Empty,
            Name = sequenceColumnName,
            Position = position,
            Source = Source.WithTable(new Table(sequenceName, sequenceSchema, sequenceDatabase)),
            Type = ColumnType.Sequence
        };
    }

    /// <summary>
    /// As in NewConstant, a null alias ends up stored as empty.
    /// </summary>
    internal static Column NewQuery(string? alias, Position position, string? def, IEnumerable<Column>? sourceColumns = null)
    {
        return new Column()
        {
            Alias = alias!,
            Type = ColumnType.Query,
            Position = position,
            Def = def,
            Source = Source.WithColumns(sourceColumns)
        };
    }

    /// <summary>
    /// Only the name and type are set; the Source stays the empty one from the constructor until
    /// other code fills it.
    /// </summary>
    internal static Column NewResult(string name)
    {
        return new()
        {
            Name = name,
            Type = ColumnType.Result
        };
    }

    /// <summary>
    /// Star columns have an empty Name and keep the table they expand from in Source;
    /// UnwrapStarColumn later adds one child star per table.
    /// </summary>
    internal static Column NewStar(string tableName, string? alias = null, string? tableSchema = null, string? tableDatabase = null)
    {
        return new()
        {
            Alias = alias ?? string.Empty,
            Name = string.Empty,
            Source = Source.WithTable(tableName, tableSchema, tableDatabase),
            Type = ColumnType.Star
        };
    }

    internal static Column NewStar(Table table, string? alias = null)
    {
        return new()
        {
            Alias = alias ?? string.Empty,
            Name = string.Empty,
            Source = Source.WithTable(table),
            Type = ColumnType.Star
        };
    }

    internal static Column NewFunction(string alias, string? def, Position position, IEnumerable<Column>? sourceColumns = null, string? name = null)
    {
        return new()
        {
            Alias = alias ?? string.Empty,
            Name = name ?? string.Empty,
            Def = def,
            Position = position,
            Type = ColumnType.Function,
            Source = Source.WithColumns(sourceColumns)
        };
    }

    internal static Column NewVariable(string name, Position? pos, string? def)
    {
        return new()
        {
            Position = pos,
            Def = def,
            Name = name,
            Type = ColumnType.Variable
        };
    }

    internal static Column NewDateOrTime(string name, Position? position, string? def)
    {
        return new()
        {
            Position = position,
            Def = def,
            Name = name,
            Type = ColumnType.DateOrTime
        };
    }

    internal static readonly Column Empty = new();

    /// <summary>
    /// Walks the column tree depth-first. It attaches the updating table to each leaf column that
    /// is not a constant and that has no table qualifier or is qualified by the updating table's
    /// alias or name; this comparison is case-sensitive. Example: inside a subquery of UPDATE t, a
    /// leaf column x.a with qualifier x is left alone, while t.a gets table t added.
    /// </summary>
    internal void AssignUpdatingTableToSubqueryColumn(Table updatingTable)
    {
        CallStackHelper.ThrowIfAboveCallStackCap();

        bool hasEmptyColumnIdentifier = string.IsNullOrEmpty(Source.ObjectIdentifier);
        bool columnIdentifierMatchingUpdatingTable = Source.ObjectIdentifier.Equals(updatingTable.Alias) || Source.ObjectIdentifier.Equals(updatingTable.Identifier.Name);

        // Only leaf columns take the table here; a column with source columns passes the table on
        // to its children in the loop below.
        if (!Source.Columns.Any() && !IsConstant && (hasEmptyColumnIdentifier || columnIdentifierMatchingUpdatingTable))
        {
            SetTableRefsToUpdatingTable(updatingTable);
        }

        foreach (Column column in Source.Columns)
        {
            column.AssignUpdatingTableToSubqueryColumn(updatingTable);
        }
    }

    /// <summary>
    /// Takes the first table in dataSource whose name matches, case-insensitively, the name of any
    /// of this column's table refs. The method goes on only if that table is a Cte and the column
    /// can be matched against the CTE's result columns. Otherwise it returns false without removing
    /// any reference.
    /// </summary>
    internal bool HasReferenceToCteMisinterpretedAsTable(List<Table> dataSource)
    {
        Table? tableCandidateRecognizedAsCte = dataSource.FirstOrDefault(d => Source.TableRefs.Any(t => d.Identifier.Name.Equals(t.Identifier.Name, StringComparison.OrdinalIgnoreCase)));
        if (tableCandidateRecognizedAsCte is not Cte prevAssignedCte)
        {
            return false;
        }

        if (!AssignSubqueries.TryAssignSubColumn(prevAssignedCte.Query.ResultColumns, this))
        {
            return false;
        }

        // Once the column is tied to the CTE's result columns, each table ref that names the CTE
        // by name or alias is dropped, so the CTE is not also counted as a physical table.
        Source.TableRefs.RemoveAll(t => t.Identifier.Name.Equals(prevAssignedCte.Identifier.Name, StringComparison.OrdinalIgnoreCase) || t.Alias.Equals(prevAssignedCte.Identifier.Name, StringComparison.OrdinalIgnoreCase));

        return true;
    }

    internal void SetTableRefsToUpdatingTable(Table updatingTable)
    {
        AssignTable(updatingTable);
    }

    /// <summary>
    /// Null is ignored, and a subquery goes to the AssignSubquery extension instead of being stored
    /// as a reference. Any other table is appended to TableRefs with no duplicate check.
    /// </summary>
    internal void AssignTable(Table? table)
    {
        if (table is null)
        {
            return;
        }

        if (table is Subquery subquery)
        {
            this.AssignSubquery(subquery);
            return;
        }

        Source.TableRefs.Add(table);
    }

    /// <summary>
    /// True only when the column has neither a table reference nor qualifier text.
    /// </summary>
    internal bool HasEmptyTableReferences => Source.TableRefs.Count == 0 && string.IsNullOrEmpty(Source.ObjectIdentifier);

    internal bool CanHaveSourceColumns => IsResult || IsFunction || IsExpression || IsQuery;

    internal bool IsNotAssignable => IsConstant || IsVariable || IsSequence || IsDateOrTime;

    /// <summary>
    /// A reference column that already has source columns counts as resolved.
    /// </summary>
    internal bool WasAssignedAlready => IsReference && Source.Columns.Any();

    /// <summary>
    /// Gives a star column one child star per table, each with alias "*". Example: a star over
    /// joined tables a and b gets two child stars, whose Sources hold table a and table b. Non-star
    /// columns are left alone, and a second call adds the children again.
    /// </summary>
    internal void UnwrapStarColumn(IEnumerable<Table> tables)
    {
        if (!IsStar)
        {
            return;
        }

        foreach (Table table in tables)
        {
            Source.Columns.Add(NewStar(table, alias: "*"));
        }
    }

    /// <summary>
    /// Recursively reports whether any star in this column's tree has no child columns, which means
    /// its column list is unknown. Child stars made by UnwrapStarColumn have no children of their
    /// own, so they count as unknown unless other code fills them.
    /// </summary>
    internal bool HasStarWithUnknownContentAsSource()
    {
        CallStackHelper.ThrowIfAboveCallStackCap();

        if (IsStar && Source.Columns.IsEmpty())
        {
            return true;
        }

        return Source.Columns.Any(columnRef => columnRef.HasStarWithUnknownContentAsSource());
    }
}
