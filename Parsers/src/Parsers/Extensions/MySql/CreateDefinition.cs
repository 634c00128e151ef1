/*
 * Builds a Column, and an optional single-column primary key, from one create definition in a
 * CREATE TABLE.
 */
#nullable enable
using System;
using Parsers.Domain;

namespace Parsers.Extensions.MySql;

internal static class CreateDefinition
{
	internal static (Column?, PrimaryKey?) GetColumnDefinition(this MySqlParser.CreateDefinitionContext context)
	{
		// Table-constraint definitions have no column definition. Returning two nulls lets the
		// caller's AddIfNotNull skip them.
		if (context.columnDefinition() == null)
		{
			return (null, null);
		}

		var dataTypeContext = context.columnDefinition().dataType();
		var column = new Column
		{
			Name = context.fullColumnName().GetName(),
			DataType = dataTypeContext.typeName.Text.RemoveWrapping(),
			Length = dataTypeContext.GetColumnLength(),
		};

		var columnConstraintContexts = context.columnDefinition()?.columnConstraint() ?? [];
		PrimaryKey? primaryKey = null;
		// Only NOT NULL and PRIMARY KEY constraints are read. Nullable is only ever set to false
		// here, so otherwise the Column default applies. Several PRIMARY KEY constraints on one
		// column still yield a single key.
		foreach (var columnConstraintContext in columnConstraintContexts)
		{
			if (columnConstraintContext.IsNotNullable())
			{
				column.Nullable = false;
			}

			if (columnConstraintContext.IsPrimaryKey())
			{
				primaryKey = new PrimaryKey(column.Name);
			}
		}

		return (column, primaryKey);
	}
}
