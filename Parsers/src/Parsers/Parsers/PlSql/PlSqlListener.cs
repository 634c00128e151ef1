/*
 * Walks a PL/SQL parse tree as an ANTLR listener, turning each recognised construct into a domain
 * object and passing it to the matching callback property; a callback left unset is skipped
 * through the null-conditional invoke. DML, CALL and bind-variable callbacks first check the
 * node's ancestors and return early when the node sits inside a procedure, function, package,
 * anonymous block, SELECT or EXPLAIN, so nested statements reach consumers only through their
 * enclosing object. A package body is reported first as a package and then as one function or
 * procedure per member, each named with the package as prefix. Beyond the callbacks, no state is
 * kept between calls.
 */
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Extensions;
using Parsers.Extensions.PlSql;
using Parsers.Logging;
using System.Linq;
using System;
using System.Collections.Generic;
using static PlSqlParser;
using CreateTable = Parsers.Domain.Statements.CreateTable;
using Update = Parsers.Extensions.PlSql.Update;
using Delete = Parsers.Extensions.PlSql.Delete;

namespace Parsers.Parsers.PlSql
{
	public class PlSqlListener : PlSqlParserBaseListener, IListener
	{
		public Action<CreateTable>? CreateTableFound { get; set; }

		public Action<string, string, ForeignKey>? AddTableForeignKeyFound { get; set; }

		public Action<string, string, PrimaryKey>? AddTablePrimaryKeyFound { get; set; }

		public Action<string, string, UniqueKey>? AddTableUniqueKeyFound { get; set; }

		public Action<CreateView>? CreateViewFound { get; set; }

		public Action<CreateFunction>? CreateFunctionFound { get; set; }

		public Action<CreateProcedure>? CreateProcedureFound { get; set; }

		public Action<string, string, string, string>? DefaultColumnValueFound { get; set; }

		public Action<Query>? QueryFound { get; set; }

		public Action<IStatement>? StatementFound { get; set; }

		/// <summary>
		/// Unlike the other callbacks this one is init-only, so it can be set only in the object
		/// initializer that creates the listener and cannot be changed later.
		/// </summary>
		public Action<CreatePackage>? CreatePackageFound { get; init; }

		//ANONYMOUS BLOCK
		public override void EnterAnonymous_block(Anonymous_blockContext context)
		{
			var position = context.GetPosition();

			Logger.Info($"Parsing object ANONYMOUS BLOCK ; {position}");

			// No standalone check is made here, so every anonymous block the walker enters is
			// reported through StatementFound.
			var procedure = AnonymousBlock.GetStatement(context);

			StatementFound?.Invoke(procedure);
		}

		//BIND VARIABLE DECLARATION
		public override void EnterBind_variable_declaration(Bind_variable_declarationContext context)
		{
			// Returns when an enclosing procedure, function, package, anonymous block, SELECT or
			// EXPLAIN exists; for example a declaration inside a procedure body is not reported on
			// its own here.
			if (IsNotStandalone(context))
			{
				return;
			}

			Logger.Info($"Parsing object BIND VARIABLE DECLARATION ; {context.GetPosition()}");

			// The context is wrapped as is, with no further breakdown of the declaration.
			var statement = new UnknownStatement(context);

			StatementFound?.Invoke(statement);
		}

        //CALL
        public override void EnterCall_statement(Call_statementContext context)
        {
            if (IsNotStandalone(context))
            {
                return;
            }

            Logger.Info($"Parsing object CALL ; {context.GetPosition()}");

            // Only the function_call child of the CALL is analysed, and the result goes out as a
            // generic statement.
            var statement = FunctionStatement.GetProcOrFuncCall(context.function_call());

            StatementFound?.Invoke(statement);
        }

		//MERGE
		public override void EnterMerge_statement(Merge_statementContext context)
		{
			if (IsNotStandalone(context))
			{
				return;
			}

			Logger.Info($"Parsing MERGE statement ; {context.GetPosition()}");

			var merge = MergeStatement.GetMerge(context);

			StatementFound?.Invoke(merge);
		}

		public override void EnterUpdate_statement(Update_statementContext context)
		{
			if (IsNotStandalone(context))
			{
				return;
			}

			Logger.Info($"Parsing object UPDATE ; {context.GetPosition()}");

			var update = Update.GetUpdate(context);

			StatementFound?.Invoke(update);
		}

		public override void EnterDelete_statement(Delete_statementContext context)
		{
			if (IsNotStandalone(context))
			{
				return;
			}

			Logger.Info($"Parsing object DELETE ; {context.GetPosition()}");

			var delete = Delete.GetDelete(context);

			StatementFound?.Invoke(delete);
		}

		public override void EnterInsert_statement(Insert_statementContext context)
		{
			if (IsNotStandalone(context))
			{
				return;
			}

			Logger.Info($"Parsing object INSERT ; {context.GetPosition()}");

			var insert = Insert.GetInsert(context);

			StatementFound?.Invoke(insert);
		}

		//SELECT
		public override void EnterSelect_statement(Select_statementContext context)
		{
			// Uses the SELECT-specific check from SelectStatement instead of this class's
			// IsNotStandalone helper.
			if (SelectStatement.IsNotStandalone(context))
			{
				return;
			}

			Logger.Info($"Parsing object SELECT ; {context.GetPosition()}");

			var statement = SelectStatement.GetStatement(context);

			// A SELECT is reported through one callback only: QueryFound when the result is a
			// Query, otherwise StatementFound.
			if (statement is Query query)
			{
				QueryFound?.Invoke(query);
				return;
			}

			StatementFound?.Invoke(statement);
		}

		//CREATE VIEW
		public override void EnterCreate_view(Create_viewContext context)
		{
			var position = context.GetPosition();
			// The view is built before the query is analysed, so the failure path below can still
			// report its name, schema and full text.
			var view = new Domain.View
			{
				Name = TableViewName.GetName(context.tableview_name()),
				Schema = TableViewName.GetSchema(context.tableview_name()),
				Body = context.GetFullText()
			};

			Logger.Info($"Parsing object CREATE VIEW ; {view} ; {position}");

			// The as-cast turns any non-Query result into null, which takes the warning path the
			// same way as a missing select_statement.
			var query = context.select_statement()?.GetStatement() as Query;

			if (query is null)
			{
				Logger.Warn($"Cannot retrieve data from CREATE VIEW! Query Data is unavailable ; {position}");

				// The view is still reported, carrying position and text but no Query.
				var createViewEmpty = new CreateView(view, position, context.GetFullText());

				CreateViewFound?.Invoke(createViewEmpty);

				return;
			}

			view.Query = query;

			// A null at any step of this chain means no alias list, and the result columns keep
			// their own names.
			var viewAliasConstraint = context.view_options()?.view_alias_constraint()?._table_alias;

			if (viewAliasConstraint is not null)
			{
				// The loop stops at the shorter of the two lists; for example 2 aliases over 4
				// result columns rename columns 0 and 1 and leave columns 2 and 3 unchanged.
				for (int i = 0; i < viewAliasConstraint.Count && i < view.Query.ResultColumns.Count; i++)
				{
					// The identifier text is preferred, with the alias's whole text as fallback;
					// RemoveWrapping is applied to either.
					var name = viewAliasConstraint[i].identifier()?.GetText()?.RemoveWrapping()
						?? viewAliasConstraint[i].GetText()?.RemoveWrapping();

					// Aliases are matched to result columns by position; aliases beyond the
					// number of ResultColumns are not applied.
					view.Query.ResultColumns[i].Name = name;
				}
			}

			Logger.Info($"Successfully parsed object CREATE VIEW ; {view} ; {position}");

			var createView = new CreateView(view, position, context.GetFullText());

			CreateViewFound?.Invoke(createView);
		}

		//CREATE MATERIALIZED VIEW
		public override void EnterCreate_materialized_view(Create_materialized_viewContext context)
		{
			var position = context.GetPosition();
			// Same flow as a plain view, marked by Subtype; no alias list is applied to the result
			// columns here.
			var view = new Domain.View
			{
				Subtype = "MATERIALIZED_VIEW",
				Name = TableViewName.GetName(context.tableview_name()),
				Schema = TableViewName.GetSchema(context.tableview_name()),
				Body = context.GetFullText()
			};

			Logger.Info($"Parsing object CREATE MATERIALIZED VIEW ; {view} ; {position}");

			var query = context.select_statement()?.GetStatement() as Query;

			if (query is null)
			{
				Logger.Warn($"Cannot retrieve data from CREATE MATERIALIZED VIEW! Query Data is unavailable ; {position}");

				var createViewEmpty = new CreateView(view, position, context.GetFullText());

				CreateViewFound?.Invoke(createViewEmpty);

				return;
			}

			Logger.Info($"Successfully parsed object CREATE MATERIALIZED VIEW ; {view} ; {position}");

			view.Query = query;

			var createView = new CreateView(view, position, context.GetFullText());

			CreateViewFound?.Invoke(createView);
		}

		//CREATE TABLE
		public override void EnterCreate_table(Create_tableContext context)
		{
			var position = context.GetPosition();

			Logger.Info($"Parsing object CREATE TABLE {position}");

			// The global:: prefix is needed because the CreateTable alias names the domain
			// statement type, and inside namespace Parsers.Parsers a bare "Parsers." would resolve
			// to Parsers.Parsers rather than the root namespace.
			var statementCreate = global::Parsers.Extensions.PlSql.CreateTable.GetStatement(context);

			if (statementCreate is null)
			{
				Logger.Warn($"Cannot retrieve data from CREATE TABLE! {position}");

				// Table.Empty keeps the callback firing with position and full text even when no
				// table data could be extracted.
				var createTableEmpty = new CreateTable(Table.Empty, position, context.GetFullText());

				CreateTableFound?.Invoke(createTableEmpty);

				return;
			}

			Logger.Info($"Successfully parsed object CREATE TABLE ; {statementCreate.CreatedTable} ; {position}");

			CreateTableFound?.Invoke(statementCreate);
		}

		//ALTER TABLE
		public override void EnterAlter_table(Alter_tableContext context)
		{
			var position = context.GetPosition();
			var name = TableViewName.GetName(context.tableview_name());
			var schema = TableViewName.GetSchema(context.tableview_name());

			Logger.Info($"Parsing object ALTER TABLE ; {(!string.IsNullOrEmpty(schema) ? $"Schema: {schema} " : "")}Name: {name} ; {position}");

			var constraints = new List<Out_of_line_constraintContext>();

			// Only out-of-line constraint clauses are examined; when there are none, only a
			// warning is logged and no key callback fires.
			var constraintClauses = context.constraint_clauses()?.out_of_line_constraint();

			if (constraintClauses is null)
			{
				Logger.Warn($"Cannot retrieve data from ALTER TABLE!");
				return;
			}

			constraints.AddRange(constraintClauses);

			var primaryKeys = new List<Out_of_line_constraintContext>();
			var foreignKeys = new List<Out_of_line_constraintContext>();

			// The PRIMARY token is checked first, so a clause counts as a foreign key only when it
			// is not a primary key; clauses of any other kind fall into neither list and are not
			// reported here.
			foreach (var constraint in constraints)
			{
				if (constraint.PRIMARY() is not null)
				{
					primaryKeys.Add(constraint);
				}
				else
				{
					if (constraint.foreign_key_clause() is not null)
					{
						foreignKeys.Add(constraint);
					}
				}
			}

			foreach (var primaryKey in primaryKeys)
			{
				// One PrimaryKey is created per clause, and its Name stays null for an unnamed
				// constraint.
				var constraintKey = new PrimaryKey()
				{
					Name = primaryKey.constraint_name()?.GetText()?.RemoveWrapping()
				};

				// Columns are added in the order they are written in the clause.
				foreach (var column in primaryKey.column_name())
				{
					constraintKey.Columns.Add(column.GetText().RemoveWrapping());
				}

				// Keys are reported under the altered table's schema and name, not under any name
				// of their own.
				AddTablePrimaryKeyFound?.Invoke(schema, name, constraintKey);
			}


			foreach (var foreignKey in foreignKeys)
			{
				var key = new ForeignKey();

				key.Name = foreignKey.constraint_name()?.GetText()?.RemoveWrapping();

				// The empty-array fallback gives an empty Columns list instead of an exception
				// when any part of the column path is missing.
				foreach (var column in foreignKey.foreign_key_clause()?.paren_column_list()?.column_list()?.column_name()
					?? Array.Empty<Column_nameContext>())
				{
					key.Columns.Add(column.GetText().RemoveWrapping());
				}

				// Referenced columns line up with the local Columns by position, for example (A,
				// B) REFERENCES T (X, Y) pairs A with X and B with Y.
				foreach (var column in foreignKey.foreign_key_clause()?.references_clause()?.paren_column_list()?.column_list()?.column_name()
					?? Array.Empty<Column_nameContext>())
				{
					key.ForeignColumns.Add(column.GetText().RemoveWrapping());
				}

				// ForeignTable and ForeignTableSchema stay null when the clause has no REFERENCES
				// table.
				key.ForeignTable = foreignKey.foreign_key_clause()
					?.references_clause()
					?.tableview_name()
					?.GetName();

				key.ForeignTableSchema = foreignKey.foreign_key_clause()
					?.references_clause()
					?.tableview_name()
					?.GetSchema();

				AddTableForeignKeyFound?.Invoke(schema, name, key);
			}

			// Logged after both loops, even when no primary or foreign key was found.
			Logger.Info($"Successfully parsed object ALTER TABLE ; {position}");
		}

		//CREATE PACKAGE
		public override void EnterCreate_package_body(Create_package_bodyContext context)
		{
			string? packageName = context.package_name?.GetText()?.RemoveWrapping();

			string? packageSchema = context.schema_object_name?.GetText()?.RemoveWrapping();

			// The package is modelled as a Procedure whose identifier holds only name and schema,
			// with its last two parts empty.
			var procedure = new Procedure
			{
				Identifier = new ObjectIdentifier(
					packageName,
					packageSchema,
					string.Empty,
					string.Empty
				),
				Body = context.GetFullText()
			};

			Logger.Info($"Parsing object CREATE PACKAGE ; {procedure} ; {context.GetPosition()}");

			var createPackage = new CreatePackage(procedure, context.GetPosition(), context.GetFullText());

			// The package callback fires before its members are walked, so consumers receive
			// CreatePackage ahead of its members' CreateFunction and CreateProcedure.
			CreatePackageFound?.Invoke(createPackage);

			GetObjectsFromPackage(context, procedure.Identifier.Schema, procedure.Identifier.Name);
		}

		//CREATE PROCEDURE
		public override void EnterCreate_procedure_body(Create_procedure_bodyContext context)
		{
			var position = context.GetPosition();
			// When id_expression is present the name is qualified: identifier holds the schema and
			// id_expression the name, so HR.PAY gives name PAY and schema HR, while PAY alone
			// gives name PAY from identifier.
			string? procedureName = context.procedure_name?.id_expression()?.GetText()?.RemoveWrapping()
				?? context.procedure_name?.identifier()?.GetText()?.RemoveWrapping();

			// For an unqualified name the schema is left empty.
			string? procedureSchema = context.procedure_name?.id_expression() is not null
				? context.procedure_name?.identifier()?.GetText()?.RemoveWrapping()
				: string.Empty;

			var procedure = new Procedure
			{
				Identifier = new ObjectIdentifier(
					procedureName,
					procedureSchema,
					string.Empty,
					string.Empty
				),
				Body = context.GetFullText()
			};

			Logger.Info($"Parsing object CREATE PROCEDURE ; {procedure} ; {position}");

			// Mode falls back to "IN" when no mode token is written, and the token text is taken
			// raw, without RemoveWrapping.
			foreach (var parameter in context.parameter())
			{
				var param = new Parameter
				{
					Name = parameter.parameter_name?.GetText()?.RemoveWrapping(),
					Mode = parameter.param_mode?.Text ?? "IN",
					DataType = parameter.type_spec()?.datatype()?.GetText()?.RemoveWrapping()
				};

				procedure.Parameters.Add(param);
			}

			// Statements are collected in source order (declarations, body statements, then the
			// exception handler), and AddIfNotNull skips any part that is missing.
			var statements = new List<IStatement>();

			statements.AddIfNotNull(context.seq_of_declare_specs()?.GetDeclareStatement());

			statements.AddRangeIfNotNull(context.body()?.seq_of_statements()?.statement()?.GetStatements()?.ToList());

			statements.AddIfNotNull(context.body()?.exception_block()?.GetExceptionHandler());

			procedure.Statements = statements;

			Logger.Info($"Successfully parsed object CREATE PROCEDURE ; {procedure} ; {position}");

			var createProcedure = new CreateProcedure(procedure, position, context.GetFullText());

			CreateProcedureFound?.Invoke(createProcedure);
		}

		//CREATE FUNCTION
		public override void EnterCreate_function_body(Create_function_bodyContext context)
		{
			var position = context.GetPosition();
			// Name and schema are split the same way as for a procedure: with a qualified name,
			// identifier holds the schema.
			var function = new Function()
			{
				Name = context.function_name.id_expression()?.GetText()?.RemoveWrapping()
					?? context.function_name?.identifier()?.GetText()?.RemoveWrapping(),
					Schema = context.function_name?.id_expression() is not null
						? context.function_name?.identifier()?.GetText()?.RemoveWrapping()
						: string.Empty,
				Body = context.GetFullText()
			};

			Logger.Info($"Parsing object CREATE FUNCTION ; {function} ; {position}");

			foreach (var parameter in context.parameter())
			{
				var param = new Parameter()
				{
					Name = parameter?.parameter_name?.GetText()?.RemoveWrapping(),
					Mode = parameter?.param_mode?.Text ?? "IN",
					DataType = parameter?.type_spec()?.datatype()?.GetText()?.RemoveWrapping()
				};

				function.Parameters.Add(param);
			}

			// The return type is added as one more parameter after the declared ones, with mode
			// Parameter.ModeOut and name Parameter.NameReturn; datatype text is preferred, with
			// type_name as fallback.
			if (context.RETURN() is not null)
			{
				var param = new Parameter()
				{
					Mode = Parameter.ModeOut,
					Name = Parameter.NameReturn,
					DataType = context.func_return_type?.datatype()?.GetText()?.RemoveWrapping()
						?? context.func_return_type?.type_name?.GetText()?.RemoveWrapping()
				};

				function.Parameters.Add(param);
			}

			// Only the body's statements are collected; unlike a procedure, no declare section or
			// exception handler is added.
			if (context.body() is not null)
			{
				var statements = context.body().seq_of_statements().statement().GetStatements();

				function.Statements.AddRange(statements);
			}

			Logger.Info($"Successfully parsed object CREATE FUNCTION ; {function} ; {position}");

			var createFunction = new CreateFunction(function, position, context.GetFullText());

			CreateFunctionFound?.Invoke(createFunction);
		}

		//CHECK CONTEXT
		private static bool IsNotStandalone(Antlr4.Runtime.ParserRuleContext ctx)
		{
			// Each check looks for an ancestor of one type; the found node is discarded and only
			// the true or false result is used.
			var procedureBody = ctx.TryGetParentOfType<Create_procedure_bodyContext>(out _);

			var anonymousBody = ctx.TryGetParentOfType<Anonymous_blockContext>(out _);

			var createFunctionBody = ctx.TryGetParentOfType<Create_function_bodyContext>(out _);

			var createPackageBody = ctx.TryGetParentOfType<Create_package_bodyContext>(out _);

			var createPackage = ctx.TryGetParentOfType<Create_packageContext>(out _);

			var isSelectStatement = ctx.TryGetParentOfType<Select_statementContext>(out _);

			var isExplainPlan = ctx.TryGetParentOfType<Explain_statementContext>(out _);

			// True when any one of the seven ancestor kinds is present.
			return createFunctionBody || procedureBody || createPackageBody || createPackage || anonymousBody
				|| isSelectStatement || isExplainPlan;
		}

		/// <summary>
		/// Only procedure and function members are handled, chosen by each package_obj_body's first
		/// child; all other member kinds are skipped.
		/// </summary>
		private void GetObjectsFromPackage(Create_package_bodyContext context, string? packageSchema, string? packageName)
		{
			if (context?.package_obj_body() is null)
			{
				return;
			}

			foreach (var packageBodyCtx in context.package_obj_body())
			{
                if (packageBodyCtx.GetChild(0) is Procedure_bodyContext procedureBody)
                {
                    HandleProcedure(procedureBody, packageSchema, packageName);
                }
                else if (packageBodyCtx.GetChild(0) is Function_bodyContext functionBody)
                {
                    HandleFunction(functionBody, packageSchema, packageName);
                }
            }
		}

		private void HandleFunction(Function_bodyContext ctx, string? packageSchema, string? packageName)
		{
			// Without a package name the member is not reported, since its name is built from the
			// package name.
			if(ctx is null || string.IsNullOrEmpty(packageName))
				return;

			// Package PKG with function F gives the name PKG.F, and the schema comes from the
			// package or is empty.
			string functionName = packageName + "." + ctx.identifier()?.GetText()?.RemoveWrapping();
			var function = new Function()
			{
				Name = functionName,
				Schema = packageSchema ?? string.Empty,
				Body = ctx.GetFullText()
			};

			// When there is no datatype, the type_name text is used raw, without RemoveWrapping,
			// and an empty string is the last fallback.
			foreach (var parameter in ctx?.parameter() ?? Enumerable.Empty<ParameterContext>())
			{
				var param = new Parameter()
				{
					Name = parameter?.parameter_name?.GetText()?.RemoveWrapping() ?? string.Empty,
					Mode = parameter?.param_mode?.Text ?? "IN",
					DataType = parameter?.type_spec()?.datatype()?.GetText()?.RemoveWrapping()
						?? parameter?.type_spec()?.type_name?.GetText() ?? string.Empty
				};

				function.Parameters.Add(param);
			}

			// The return type is appended as an OUT parameter, as for standalone functions; no
			// body statements are collected for package members.
			if (ctx.RETURN() is not null)
			{
				var param = new Parameter()
				{
					Mode = Parameter.ModeOut,
					Name = Parameter.NameReturn,
					DataType = ctx?.func_return_type?.datatype()?.GetText()?.RemoveWrapping()
						?? ctx?.func_return_type?.type_name?.GetText()?.RemoveWrapping() ?? string.Empty
				};

				function.Parameters.Add(param);
			}

			// Position and text come from the member's own context, not from the package body.
			var createFunctions = new CreateFunction(function, ctx.GetPosition(), ctx.GetFullText());

			CreateFunctionFound?.Invoke(createFunctions);
		}

		private void HandleProcedure(Procedure_bodyContext ctx, string? packageSchema, string? packageName)
		{
			// There is no package-name check here; string concatenation treats null as empty, so a
			// null package name with procedure P gives the name .P.
			string procedureName = packageName + "." + ctx.identifier().GetText().RemoveWrapping();
			var procedure = new Procedure()
			{
				Identifier = new ObjectIdentifier
				(
					procedureName,
					packageSchema ?? string.Empty,
					string.Empty,
					string.Empty
				),
				Body = ctx.GetFullText()
			};

			// Parameters are built as in HandleFunction; body statements are not collected for
			// package procedures, unlike standalone ones.
			foreach (var parameter in ctx.parameter() ?? Enumerable.Empty<ParameterContext>())
			{
				var param = new Parameter()
				{
					Name = parameter?.parameter_name?.GetText()?.RemoveWrapping() ?? string.Empty,
					Mode = parameter?.param_mode?.Text ?? "IN",
					DataType = parameter?.type_spec()?.datatype()?.GetText()?.RemoveWrapping()
						?? parameter?.type_spec()?.type_name?.GetText() ?? string.Empty
				};

				procedure.Parameters.Add(param);
			}

			var createProcedure = new CreateProcedure(procedure, ctx.GetPosition(), ctx.GetFullText());

			CreateProcedureFound?.Invoke(createProcedure);
		}
	}
}
