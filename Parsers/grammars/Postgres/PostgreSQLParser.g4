/*
 * PostgreSQL and PL/pgSQL grammar for the Parsers assembly (written for this project).
 * It models the statements the PostgreSQL interpreter reads; a statement it does not model is
 * kept as other_stmt up to the next semicolon. A function body written as a string is parsed
 * again (as PL/pgSQL or as SQL) into Func_asContext.Definition, see ParseFunctionBody below.
 */
parser grammar PostgreSQLParser;

options { tokenVocab = PostgreSQLLexer; }

@parser::members {
    /// <summary>
    /// Parses the string body of a function (AS '...' or AS $$...$$) with a parser of its own: a
    /// PL/pgSQL body from plsqlroot, any other language from stmtmulti. The result and where the
    /// body starts in the script are kept on the func_as context.
    /// </summary>
    private void ParseFunctionBody(Func_asContext funcAs, string language)
    {
        if (funcAs?.def == null)
        {
            return;
        }

        var token = funcAs.def.Start;
        var text = token.Text;
        int open;
        if (text.StartsWith("$"))
        {
            open = text.IndexOf('$', 1) + 1;
        }
        else
        {
            open = text.IndexOf('\'') + 1;
        }

        var close = text.StartsWith("$") ? text.LastIndexOf('$', text.Length - 2) : text.Length - 1;
        if (open <= 0 || close < open)
        {
            return;
        }

        var body = text.Substring(open, close - open);
        if (!text.StartsWith("$"))
        {
            body = body.Replace("''", "'");
        }

        funcAs.Language = language ?? string.Empty;
        funcAs.StartLine = token.Line;
        funcAs.IndexStart = token.StartIndex + open;

        var lexer = new PostgreSQLLexer(new Antlr4.Runtime.AntlrInputStream(body), Output, ErrorOutput);
        var parser = new PostgreSQLParser(new Antlr4.Runtime.CommonTokenStream(lexer), Output, ErrorOutput);
        parser.RemoveErrorListeners();
        lexer.RemoveErrorListeners();
        foreach (var listener in ErrorListeners)
        {
            parser.AddErrorListener(listener);
        }

        funcAs.Definition = string.Equals(funcAs.Language, "plpgsql", StringComparison.OrdinalIgnoreCase)
            ? parser.plsqlroot()
            : parser.stmtmulti();
    }
}

root
    : stmtblock EOF
    ;

stmtblock
    : stmtmulti
    ;

stmtmulti
    : SEMI* (stmt (SEMI+ stmt)* SEMI*)?
    ;

stmt
    : selectstmt
    | insertstmt
    | updatestmt
    | mergestmt
    | create_tablestmt
    | createasstmt
    | createschemastmt
    | createforeigntablestmt
    | altertablestmt
    | viewstmt
    | creatematviewstmt
    | indexstmt
    | createFunctionStmt
    | create_procedure
    | createAggregateFunction
    | createtrigstmt
    | rest_stmt
    | create_stmt
    | other_stmt
    ;

// Any statement the interpreter does not model
other_stmt
    : ~(SEMI | END_P)+
    ;

rest_stmt
    : callstmt                                              # call
    | (alter_database | alter_schema | alter_table | alter_stmt) # alter
    | (dropdbstmt | drop_function | drop_procedure | drop_schema | drop_table | drop_view | drop_stmt) # drop
    | FETCH ~(SEMI)*                                        # fetch
    | DECLARE colid CURSOR ~(SEMI)*                         # declareCursor
    | CREATE (TYPE_P | SEQUENCE | EXTENSION | RULE) ~(SEMI)* # define
    | DELETE_P FROM ~(SEMI)*                                # delete
    | EXECUTE ~(SEMI)*                                      # execute
    | LOCK_P ~(SEMI)*                                       # lock
    | (GRANT | REVOKE) ~(SEMI)*                             # remove
    | transactionstmt                                       # transaction
    | TRUNCATE ~(SEMI)*                                     # truncate
    ;

alter_database
    : ALTER DATABASE ~SEMI*
    ;

alter_schema
    : ALTER SCHEMA ~SEMI*
    ;

// ALTER TABLE forms other than those altertablestmt models
alter_table
    : ALTER TABLE ~SEMI*
    ;

alter_stmt
    : ALTER ~SEMI*
    ;

dropdbstmt
    : DROP DATABASE ~SEMI*
    ;

drop_function
    : DROP FUNCTION ~SEMI*
    ;

drop_procedure
    : DROP PROCEDURE ~SEMI*
    ;

drop_schema
    : DROP SCHEMA ~SEMI*
    ;

drop_table
    : DROP TABLE ~SEMI*
    ;

drop_view
    : DROP MATERIALIZED? VIEW ~SEMI*
    ;

drop_stmt
    : DROP ~SEMI*
    ;

// CREATE statements the interpreter does not model
create_stmt
    : CREATE ~SEMI*
    ;

transactionstmt
    : (BEGIN_P | START TRANSACTION) (WORK | TRANSACTION)?   # beginTransaction
    | COMMIT (WORK | TRANSACTION)?                          # commitTransaction
    | (ROLLBACK | ABORT_P) (WORK | TRANSACTION)?            # rollbackTransaction
    ;

callstmt
    : CALL func_application
    ;

// SELECT

selectstmt
    : select_no_parens
    | select_with_parens
    ;

select_with_parens
    : OPEN_PAREN select_no_parens CLOSE_PAREN
    | OPEN_PAREN select_with_parens CLOSE_PAREN
    ;

select_no_parens
    : with_clause? select_clause sort_clause? (limit_clause)?
    ;

with_clause
    : WITH RECURSIVE? cte_list
    ;

cte_list
    : common_table_expr (COMMA common_table_expr)*
    ;

common_table_expr
    : name opt_name_list AS (NOT? MATERIALIZED)? OPEN_PAREN preparablestmt CLOSE_PAREN
    ;

opt_name_list
    : (OPEN_PAREN name_list CLOSE_PAREN)?
    ;

name_list
    : name (COMMA name)*
    ;

preparablestmt
    : selectstmt
    | insertstmt
    | updatestmt
    | deletestmt
    ;

select_clause
    : simple_select set_operations?
    ;

set_operations
    : set_operation+
    ;

set_operation
    : set_operator_with_all_or_distinct simple_select
    ;

set_operator_with_all_or_distinct
    : (UNION | INTERSECT | EXCEPT) (ALL | DISTINCT)?
    ;

simple_select
    : SELECT (ALL | DISTINCT (ON OPEN_PAREN expr_list CLOSE_PAREN)?)? target_list? select_into = into_clause?
      from_clause? where_clause? group_clause? having_clause?
    | values_clause
    | TABLE relation_expr
    | select_with_parens
    ;

into_clause
    : INTO opttempTableName
    ;

opttempTableName
    : (TEMPORARY | TEMP | LOCAL TEMPORARY | LOCAL TEMP | GLOBAL TEMPORARY | GLOBAL TEMP | UNLOGGED)? TABLE? qualified_name
    ;

target_list
    : target_el (COMMA target_el)*
    ;

target_el
    : (colid DOT)* STAR (AS? target_alias)?                       # starTarget
    | columnref (AS? target_alias)?                               # columnTarget
    | func_expr (AS? target_alias)?                               # funcTarget
    | subquery = select_with_parens (AS? target_alias)?           # subqueryTarget
    | functionType = NEXTVAL OPEN_PAREN sequence_id = sconst CLOSE_PAREN (AS? target_alias)? # sequenceValTarget
    | a_expr (AS? target_alias)?                                  # exprTarget
    ;

// The alias name alone (AS stays outside, so the text is just the name)
target_alias
    : colid
    ;

from_clause
    : FROM from_list
    ;

from_list
    : table_ref (COMMA table_ref)*
    ;

table_ref
    : table_instance join_part*
    | select_as_derived_table join_part*
    | OPEN_PAREN table_ref CLOSE_PAREN join_part*
    ;

table_instance
    : ONLY? table_name STAR? opt_alias_clause
    | LATERAL_P? func_application opt_alias_clause
    ;

select_as_derived_table
    : LATERAL_P? select_with_parens opt_alias_clause
    ;

table_name
    : database = colid DOT schema = colid DOT tabName = colid
    | schema = colid DOT tabName = colid
    | tabName = colid
    ;

opt_alias_clause
    : alias_clause?
    ;

alias_clause
    : AS? colid (OPEN_PAREN name_list CLOSE_PAREN)?
    ;

join_part
    : CROSS JOIN table_ref
    | NATURAL join_type? JOIN table_ref
    | join_type? JOIN table_ref join_qual
    ;

join_type
    : (FULL | LEFT | RIGHT) OUTER_P?
    | INNER_P
    ;

join_qual
    : USING OPEN_PAREN name_list CLOSE_PAREN
    | ON a_expr
    ;

relation_expr
    : ONLY? qualified_name STAR?
    ;

where_clause
    : WHERE a_expr
    ;

group_clause
    : GROUP_P BY expr_list
    ;

having_clause
    : HAVING a_expr
    ;

sort_clause
    : ORDER BY sortby (COMMA sortby)*
    ;

sortby
    : a_expr (ASC | DESC)? (NULLS_P (FIRST_P | LAST_P))?
    ;

limit_clause
    : LIMIT (a_expr | ALL) (OFFSET a_expr)?
    | OFFSET a_expr (LIMIT (a_expr | ALL))?
    ;

values_clause
    : VALUES OPEN_PAREN expr_list CLOSE_PAREN (COMMA OPEN_PAREN expr_list CLOSE_PAREN)*
    ;

// Expressions

expr_list
    : a_expr (COMMA a_expr)*
    ;

a_expr
    : c_expr
    | a_expr TYPECAST typename
    | (PLUS | MINUS) a_expr
    | a_expr CARET a_expr
    | a_expr (STAR | SLASH | PERCENT) a_expr
    | a_expr (PLUS | MINUS) a_expr
    | a_expr (CONCAT | OPERATOR) a_expr
    | a_expr NOT? (LIKE | ILIKE | SIMILAR TO) a_expr
    | a_expr (LT | GT | EQUAL | LESS_EQUALS | GREATER_EQUALS | NOT_EQUALS) (ANY | ALL | SOME)? a_expr
    | a_expr IS NOT? (NULL_P | TRUE_P | FALSE_P | DISTINCT FROM a_expr)
    | a_expr (ISNULL | NOTNULL)
    | a_expr NOT? IN_P (select_with_parens | OPEN_PAREN expr_list CLOSE_PAREN)
    | a_expr NOT? BETWEEN a_expr AND a_expr
    | NOT a_expr
    | a_expr AND a_expr
    | a_expr OR a_expr
    ;

c_expr
    : aexprconst
    | columnref
    | param = PARAM
    | func_expr
    | case_expr
    | select_with_parens
    | EXISTS select_with_parens
    | ARRAY (select_with_parens | OPEN_BRACKET expr_list? CLOSE_BRACKET)
    | OPEN_PAREN a_expr_in_parens = a_expr CLOSE_PAREN
    | ROW? OPEN_PAREN expr_list CLOSE_PAREN
    ;

iconst
    : INTEGRAL
    ;

aexprconst
    : sconst
    | INTEGRAL
    | NUMERIC
    | TRUE_P
    | FALSE_P
    | NULL_P
    | typename sconst
    ;

sconst
    : STRING_CONST
    | DOLLAR_STRING
    ;

columnref
    : columnref OPEN_BRACKET a_expr (COLON a_expr)? CLOSE_BRACKET
    | ((colid DOT)? table = colid DOT)? colName = column_name_or_star
    ;

column_name_or_star
    : colid
    | STAR
    ;

case_expr
    : CASE a_expr? when_clause_list case_default? END_P
    ;

when_clause_list
    : when_clause+
    ;

when_clause
    : WHEN a_expr THEN a_expr
    ;

case_default
    : ELSE a_expr
    ;

func_expr
    : func_application (OVER OPEN_PAREN window_spec CLOSE_PAREN)?
    | func_expr_common_subexpr
    ;

func_expr_common_subexpr
    : CAST OPEN_PAREN (iconst | a_expr) AS typename CLOSE_PAREN
    ;

window_spec
    : (PARTITION BY expr_list)? sort_clause? ((ROWS | ROWS) ~CLOSE_PAREN*)?
    ;

func_application
    : func_name OPEN_PAREN func_application_arg? CLOSE_PAREN
    ;

func_application_arg
    : STAR
    | (ALL | DISTINCT)? func_arg_list sort_clause?
    | (func_arg_list COMMA)? VARIADIC func_arg_expr
    ;

func_arg_list
    : func_arg_expr (COMMA func_arg_expr)*
    ;

func_arg_expr
    : a_expr
    | param_name (COLON_EQUALS | EQUALS_GREATER) a_expr
    ;

param_name
    : identifier
    ;

func_name
    : object_name
    | type_function_name
    ;

type_function_name
    : unreserved_keyword
    ;

object_name
    : database = colid DOT schema = colid DOT objName = colid
    | schema = colid DOT objName = colid
    | objName = colid
    ;

typename
    : SETOF? simpletypename (OPEN_BRACKET INTEGRAL? CLOSE_BRACKET)*
    ;

simpletypename
    : type_name_part+ (OPEN_PAREN expr_list CLOSE_PAREN)? (DOT type_name_part)? (PERCENT TYPE_P | PERCENT ROW)?
    ;

type_name_part
    : identifier
    | unreserved_keyword
    ;

qualified_name
    : colid indirection?
    ;

indirection
    : (DOT colid)+
    ;

columnlist
    : columnElem (COMMA columnElem)*
    ;

columnElem
    : colid
    ;

opt_column_list
    : OPEN_PAREN columnlist CLOSE_PAREN
    ;

name
    : colid
    ;

colid
    : identifier
    | unreserved_keyword
    ;

collabel
    : colid
    | reserved_keyword
    ;

identifier
    : IDENTIFIER
    | QUOTED_IDENTIFIER
    ;

reserved_keyword
    : ALL | AND | ANY | ARRAY | AS | ASC | CASE | CAST | CHECK | COLLATE | COLUMN | CONSTRAINT
    | CREATE | DEFAULT | DESC | DISTINCT | DO | ELSE | END_P | EXCEPT | FALSE_P | FETCH | FOR
    | FOREIGN | FROM | GRANT | GROUP_P | HAVING | IN_P | INTO | LIMIT | NOT | NULL_P | OFFSET
    | ON | ONLY | OR | ORDER | PRIMARY | REFERENCES | RETURNING | SELECT | SOME | TABLE | THEN
    | TO | TRUE_P | UNION | UNIQUE | USING | WHEN | WHERE | WINDOW | WITH
    ;

unreserved_keyword
    : ABORT_P | ADD_P | AFTER | AGGREGATE | ALTER | BEFORE | BEGIN_P | BY | CALL | CASCADE | CLOSE
    | COMMIT | CONTINUE_P | COST | CURRENT_P | CURSOR | DATA_P | DATABASE | DECLARE | DEFERRABLE | DEFINER
    | DELETE_P | EACH | ELSIF | EXCEPTION | EXECUTE | EXIT | EXTENSION | FIRST_P | FUNCTION
    | GENERATED | GET | GLOBAL | IMMUTABLE | INDEX | INFO | INHERITS | INITIALLY | INOUT | INSERT
    | INSTEAD | KEY | LANGUAGE | LAST_P | LOCAL | LOCK_P | LOG | LOOP | MATCHED | MATERIALIZED
    | MERGE | NEW | NEXTVAL | NO | NOTICE | NOTHING | NULLS_P | OF | OLD | OUT_P | OVER | PARTITION
    | PERFORM | PROCEDURE | RAISE | RECURSIVE | REFRESH | RELEASE | REPLACE | RESTRICT | RETURN
    | RETURNS | REVOKE | ROLLBACK | ROW | ROWS | RULE | SAVEPOINT | SCHEMA | SECURITY | SEQUENCE
    | SERVER | SET | SETOF | STABLE | START | STATEMENT | STRICT_P | TEMP | TEMPORARY | TRANSACTION
    | TRIGGER | TRUNCATE | TYPE_P | UNLOGGED | UPDATE | VALUES | VARIADIC | VIEW | VOLATILE
    | WARNING | WHILE | WORK
    ;

// DML

insertstmt
    : opt_with_clause INSERT INTO insert_target (OPEN_PAREN insert_column_list CLOSE_PAREN)? insert_rest on_conflict? returning_clause?
    ;

opt_with_clause
    : with_clause?
    ;

insert_target
    : qualified_name (AS colid)?
    ;

insert_rest
    : values_clause         # values
    | selectstmt            # select
    | DEFAULT VALUES        # default
    ;

insert_column_list
    : insert_column_item (COMMA insert_column_item)*
    ;

insert_column_item
    : colid indirection?
    ;

on_conflict
    : ON IDENTIFIER ~(RETURNING | SEMI)*
    ;

returning_clause
    : RETURNING target_list (FROM table_ref (COMMA table_ref)*)?
    ;

updatestmt
    : opt_with_clause UPDATE relation_expr_opt_alias SET set_clause_list from_clause? where_or_current_clause? returning_clause?
    ;

relation_expr_opt_alias
    : relation_expr (AS? colid)?
    ;

set_clause_list
    : set_clause (COMMA set_clause)*
    ;

set_clause
    : columnref EQUAL a_expr                                                        # singleColumn
    | OPEN_PAREN set_target_list CLOSE_PAREN EQUAL (ROW? OPEN_PAREN expr_list CLOSE_PAREN | a_expr) # multipleColumns
    ;

set_target
    : columnref
    ;

set_target_list
    : columnref (COMMA columnref)*
    ;

where_or_current_clause
    : WHERE (CURRENT_P OF colid | a_expr)
    ;

deletestmt
    : with_clause? DELETE_P FROM relation_expr_opt_alias (USING from_list)? where_or_current_clause? returning_clause?
    ;

mergestmt
    : with_clause? MERGE INTO ONLY? target = table_name targetAlias = alias_clause? USING merge_source sourceAlias = alias_clause?
      ON a_expr merge_when_clause+ returning_clause?
    ;

merge_source
    : table_name
    | select_with_parens
    ;

merge_when_clause
    : WHEN MATCHED (AND a_expr)? THEN merge_update_clause                           # merge_update
    | WHEN MATCHED (AND a_expr)? THEN DELETE_P                                      # merge_delete
    | WHEN NOT MATCHED (BY IDENTIFIER)? (AND a_expr)? THEN merge_insert_clause      # merge_insert
    | WHEN NOT? MATCHED (BY IDENTIFIER)? (AND a_expr)? THEN DO NOTHING              # merge_nothing
    ;

merge_insert_clause
    : INSERT (OPEN_PAREN insert_column_list CLOSE_PAREN)? insert_rest
    ;

merge_update_clause
    : UPDATE SET set_clause_list
    ;

// DDL

create_tablestmt
    : CREATE opttemp? TABLE (IF_P NOT EXISTS)? qualified_name OPEN_PAREN opttableelementlist CLOSE_PAREN
      (INHERITS OPEN_PAREN qualified_name (COMMA qualified_name)* CLOSE_PAREN)? table_options?
    ;

opttemp
    : TEMPORARY | TEMP | LOCAL TEMPORARY | LOCAL TEMP | GLOBAL TEMPORARY | GLOBAL TEMP | UNLOGGED
    ;

table_options
    : ~(SEMI | AS)+
    ;

opttableelementlist
    : tableelementlist?
    ;

tableelementlist
    : tableelement (COMMA tableelement)*
    ;

tableelement
    : tableconstraint
    | columnDef
    | LIKE qualified_name ~(COMMA | CLOSE_PAREN)*
    ;

columnDef
    : colid typename colquallist
    ;

colquallist
    : colconstraint*
    ;

colconstraint
    : (CONSTRAINT name)? colconstraintelem
    | COLLATE any_name
    ;

any_name
    : colid (DOT colid)*
    ;

colconstraintelem
    : not_nullable
    | NULL_P
    | unique_constraint
    | primary_constraint
    | CHECK OPEN_PAREN a_expr CLOSE_PAREN
    | default_constraint
    | generated_constraint
    | references_constraint
    ;

not_nullable
    : NOT NULL_P
    ;

unique_constraint
    : UNIQUE
    ;

primary_constraint
    : PRIMARY KEY
    ;

default_constraint
    : DEFAULT b_expr
    ;

generated_constraint
    : GENERATED (IDENTIFIER | BY DEFAULT) AS IDENTITY_P (OPEN_PAREN ~CLOSE_PAREN* CLOSE_PAREN)?
    | GENERATED IDENTIFIER AS OPEN_PAREN a_expr CLOSE_PAREN IDENTIFIER
    ;

// A default value: an expression without a top-level NOT or comparison to keep NOT NULL apart
b_expr
    : aexprconst
    | func_expr
    | columnref
    | OPEN_PAREN a_expr CLOSE_PAREN
    | b_expr TYPECAST typename
    | (PLUS | MINUS) b_expr
    | b_expr (STAR | SLASH | PERCENT | PLUS | MINUS | CONCAT) b_expr
    ;

references_constraint
    : REFERENCES qualified_name opt_column_list? key_actions?
    ;

key_actions
    : ~(COMMA | CLOSE_PAREN | SEMI | CONSTRAINT | NOT | NULL_P | UNIQUE | PRIMARY | CHECK | DEFAULT)+
    ;

tableconstraint
    : (CONSTRAINT name)? constraintelem
    ;

constraintelem
    : CHECK OPEN_PAREN a_expr CLOSE_PAREN
    | UNIQUE OPEN_PAREN columnlist CLOSE_PAREN
    | PRIMARY KEY OPEN_PAREN columnlist CLOSE_PAREN
    | FOREIGN KEY OPEN_PAREN columnlist CLOSE_PAREN REFERENCES qualified_name opt_column_list? key_actions?
    ;

createasstmt
    : CREATE opttemp? TABLE (IF_P NOT EXISTS)? create_as_target AS selectstmt with_data_clause?
    ;

with_data_clause
    : WITH NO? DATA_P
    ;

create_as_target
    : qualified_name opt_column_list?
    ;

createschemastmt
    : CREATE SCHEMA (IF_P NOT EXISTS)? (colid | optschemaname? AUTHORIZATION colid) ~SEMI*
    ;

optschemaname
    : colid
    ;

createforeigntablestmt
    : CREATE FOREIGN TABLE (IF_P NOT EXISTS)? qualified_name OPEN_PAREN opttableelementlist CLOSE_PAREN
      (INHERITS OPEN_PAREN qualified_name (COMMA qualified_name)* CLOSE_PAREN)? SERVER name ~SEMI*
    ;

altertablestmt
    : ALTER TABLE (IF_P EXISTS)? ONLY? relation_expr alter_table_cmds
    ;

alter_table_cmds
    : alter_table_cmd (COMMA alter_table_cmd)*
    ;

alter_table_cmd
    : ADD_P tableconstraint
    | ADD_P COLUMN? (IF_P NOT EXISTS)? columnDef
    | ~(COMMA | SEMI)+
    ;

viewstmt
    : CREATE (OR REPLACE)? opttemp? RECURSIVE? VIEW qualified_name opt_column_list? (WITH OPEN_PAREN ~CLOSE_PAREN* CLOSE_PAREN)?
      AS selectstmt (WITH (LOCAL | IDENTIFIER)? IDENTIFIER IDENTIFIER)?
    ;

creatematviewstmt
    : CREATE UNLOGGED? MATERIALIZED VIEW (IF_P NOT EXISTS)? create_mv_target AS selectstmt (WITH NO? DATA_P)?
    ;

create_mv_target
    : qualified_name opt_column_list?
    ;

indexstmt
    : CREATE opt_unique? INDEX IDENTIFIER? (IF_P NOT EXISTS)? opt_index_name? ON relation_expr (USING colid)?
      OPEN_PAREN index_params CLOSE_PAREN ~SEMI*
    ;

opt_unique
    : UNIQUE
    ;

opt_index_name
    : name
    ;

index_params
    : index_elem (COMMA index_elem)*
    ;

index_elem
    : colid (ASC | DESC)? (NULLS_P (FIRST_P | LAST_P))?
    | OPEN_PAREN a_expr CLOSE_PAREN (ASC | DESC)?
    | func_expr (ASC | DESC)?
    ;

createtrigstmt
    : CREATE (OR REPLACE)? TRIGGER name triggeractiontime triggerevents ON qualified_name ~(EXECUTE | SEMI)*
      EXECUTE (FUNCTION | PROCEDURE) func_name OPEN_PAREN ~CLOSE_PAREN* CLOSE_PAREN
    ;

triggeractiontime
    : BEFORE
    | AFTER
    | INSTEAD OF
    ;

triggerevents
    : triggeroneevent (OR triggeroneevent)*
    ;

triggeroneevent
    : INSERT
    | DELETE_P
    | UPDATE (OF columnlist)?
    | TRUNCATE
    ;

// Functions and procedures

createFunctionStmt
    : CREATE (OR REPLACE)? FUNCTION func_name func_args_with_defaults
      (RETURNS func_return | RETURNS TABLE OPEN_PAREN table_func_column_list CLOSE_PAREN)?
      createfunc_opt_list
    ;

create_procedure
    : CREATE (OR REPLACE)? PROCEDURE func_name func_args_with_defaults createfunc_opt_list
    ;

createAggregateFunction
    : CREATE (OR REPLACE)? AGGREGATE func_name aggr_args definition
    ;

definition
    : OPEN_PAREN def_list CLOSE_PAREN
    ;

def_list
    : def_elem (COMMA def_elem)*
    ;

def_elem
    : collabel (EQUAL def_arg)?
    ;

def_arg
    : func_type
    | sconst
    | NUMERIC
    | INTEGRAL
    ;

aggr_args
    : OPEN_PAREN (STAR | aggr_args_list (ORDER BY aggr_args_list)? | ORDER BY aggr_args_list) CLOSE_PAREN
    ;

aggr_args_list
    : aggr_arg (COMMA aggr_arg)*
    ;

aggr_arg
    : func_arg
    ;

func_args_with_defaults
    : OPEN_PAREN func_args_with_defaults_list? CLOSE_PAREN
    ;

func_args_with_defaults_list
    : func_arg_with_default (COMMA func_arg_with_default)*
    ;

func_arg_with_default
    : func_arg ((DEFAULT | EQUAL) a_expr)?
    ;

func_arg
    : arg_class? param_name? func_type
    ;

arg_class
    : IN_P OUT_P?
    | OUT_P
    | INOUT
    | VARIADIC
    ;

func_return
    : func_type
    ;

func_type
    : typename
    ;

table_func_column_list
    : table_func_column (COMMA table_func_column)*
    ;

table_func_column
    : param_name func_type
    ;

createfunc_opt_list
    : createfunc_opt_item+ { ParseFunctionBody($ctx.createfunc_opt_item().Select(i => i.func_as()).FirstOrDefault(f => f != null), $ctx.createfunc_opt_item().Select(i => i.LanguageName).FirstOrDefault(l => l != null)); }
    ;

createfunc_opt_item
    returns [string LanguageName]
    : AS func_as
    | LANGUAGE lang = nonreservedword_or_sconst { $LanguageName = $lang.text.Trim('\'', '"').ToLowerInvariant(); }
    | common_func_opt_item
    ;

func_as
    locals [Antlr4.Runtime.ParserRuleContext Definition, int StartLine, int IndexStart, string Language]
    : def = sconst (COMMA sconst)?
    ;

// A BEGIN ... END block of PL/pgSQL statements (DO blocks and bodies)
compound_stmt
    : BEGIN_P proc_sect END_P
    ;

nonreservedword_or_sconst
    : colid
    | sconst
    ;

common_func_opt_item
    : BEGIN_P IDENTIFIER (stmt SEMI)* END_P
    | RETURN a_expr
    | IMMUTABLE | STABLE | VOLATILE | STRICT_P
    | SECURITY (DEFINER | IDENTIFIER)
    | COST NUMERIC | COST INTEGRAL
    | ROWS INTEGRAL
    | SET colid (TO | EQUAL) ~SEMI
    | IDENTIFIER+
    ;

// PL/pgSQL

plsqlroot
    : pl_function EOF
    ;

pl_function
    : comp_options pl_block opt_semi
    ;

comp_options
    : ~(DECLARE | BEGIN_P | LESS_LESS)*
    ;

opt_semi
    : SEMI?
    ;

pl_block
    : label_decl? decl_sect begin_end_scope
    ;

label_decl
    : LESS_LESS colid GREATER_GREATER
    ;

decl_sect
    : (decl_start decl_stmt*)?
    ;

decl_start
    : DECLARE
    ;

decl_stmt
    : ~(BEGIN_P | SEMI)+ SEMI
    ;

begin_end_scope
    : BEGIN_P proc_sect exception_sect? END_P colid?
    ;

exception_sect
    : EXCEPTION (WHEN ~THEN+ THEN proc_sect)+
    ;

proc_sect
    : proc_stmt*
    ;

proc_stmt
    : pl_block SEMI                                       # beginScope
    | stmt_if                                             # conditional
    | stmt_case                                           # conditional
    | label_decl? (stmt_while | stmt_for | stmt_foreach_a)? loop_body # loop
    | stmt_return SEMI                                    # returnStmt
    | callstmt SEMI                                       # callProc
    | PERFORM ~SEMI* SEMI                                 # executeProc
    | stmt_raise SEMI                                     # raise
    | (EXIT | CONTINUE_P) ~SEMI* SEMI                     # exit
    | EXECUTE ~SEMI* SEMI                                 # executeProc
    | CLOSE ~SEMI* SEMI                                   # cursor
    | FETCH ~SEMI* SEMI                                   # fetchCursor
    | COMMIT ~SEMI* SEMI                                  # commit
    | ROLLBACK ~SEMI* SEMI                                # rollback
    | SET ~SEMI* SEMI                                     # set
    | GET ~SEMI* SEMI                                     # set
    | assign_var (COLON_EQUALS | EQUAL) ~SEMI* SEMI       # assign
    | stmt SEMI                                           # statement
    | SEMI                                                # statement
    ;

assign_var
    : colid (DOT colid)* (OPEN_BRACKET a_expr CLOSE_BRACKET)*
    ;

stmt_return
    : RETURN ~SEMI*
    ;

stmt_raise
    : RAISE raise_level? ~SEMI*
    ;

raise_level
    : EXCEPTION | WARNING | NOTICE | INFO | LOG | IDENTIFIER
    ;

stmt_if
    : IF_P expr_until_then THEN proc_sect stmt_elsifs* stmt_else? END_P IF_P SEMI
    ;

stmt_elsifs
    : ELSIF a_expr THEN proc_sect
    ;

stmt_else
    : ELSE proc_sect
    ;

stmt_case
    : CASE a_expr? (WHEN a_expr THEN proc_sect)+ (ELSE proc_sect)? END_P CASE SEMI
    ;

expr_until_then
    : a_expr
    ;

stmt_while
    : WHILE expr_until_loop
    ;

expr_until_loop
    : a_expr
    ;

stmt_for
    : FOR for_control
    ;

for_control
    : ~(LOOP)+
    ;

stmt_foreach_a
    : IDENTIFIER foreach_condition
    ;

foreach_condition
    : ~(LOOP)+
    ;

loop_body
    : LOOP proc_sect END_P LOOP colid? SEMI
    ;
