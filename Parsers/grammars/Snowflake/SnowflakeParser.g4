/*
 * Snowflake SQL grammar for the Parsers assembly (written for this project).
 * It models the statements the Snowflake interpreter reads (queries, views, materialized views,
 * procedures and functions) and skips any other statement as other_command.
 */
parser grammar SnowflakeParser;

options { tokenVocab = SnowflakeLexer; }

snowflake_file
    : batch? EOF
    ;

batch
    : SEMI* sql_command (SEMI+ sql_command)* SEMI*
    ;

sql_command
    : ddl_command
    | dml_command
    | other_command
    ;

ddl_command
    : create_command
    ;

dml_command
    : query_statement
    ;

// Statements the interpreter does not model: kept as tokens up to the next semicolon
other_command
    : ~SEMI+
    ;

create_command
    : create_view
    | create_materialized_view
    | create_procedure
    | create_function
    ;

or_replace
    : OR REPLACE
    ;

if_not_exists
    : IF NOT EXISTS
    ;

create_view
    : CREATE or_replace? SECURE? RECURSIVE? VIEW if_not_exists? object_name
      column_list_in_parentheses? (COMMENT EQ? STRING)? AS query_statement
    ;

create_materialized_view
    : CREATE or_replace? SECURE? MATERIALIZED VIEW if_not_exists? object_name
      column_list_in_parentheses? (COMMENT EQ? STRING)? AS query_statement
    ;

create_procedure
    : CREATE or_replace? SECURE? PROCEDURE object_name LR_BRACKET arg_decl_list? RR_BRACKET
      RETURNS (TABLE LR_BRACKET arg_decl_list? RR_BRACKET | data_type) (NOT NULL_)?
      routine_option* AS routine_body
    ;

create_function
    : CREATE or_replace? SECURE? FUNCTION if_not_exists? object_name LR_BRACKET arg_decl_list? RR_BRACKET
      RETURNS (TABLE LR_BRACKET arg_decl_list? RR_BRACKET | data_type) (NOT NULL_)?
      routine_option* AS routine_body
    ;

arg_decl_list
    : arg_decl (COMMA arg_decl)*
    ;

arg_decl
    : id_ data_type
    ;

routine_option
    : LANGUAGE id_
    | COMMENT EQ? STRING
    | id_ (EQ? (id_ | STRING | DECIMAL))?
    ;

routine_body
    : STRING
    | DOLLAR_STRING
    ;

data_type
    : id_ (LR_BRACKET DECIMAL (COMMA DECIMAL)? RR_BRACKET)?
    ;

// Queries

query_statement
    : with_expression? select_statement set_operators*
    ;

with_expression
    : WITH RECURSIVE? common_table_expression (COMMA common_table_expression)*
    ;

common_table_expression
    : id_ (LR_BRACKET column_list RR_BRACKET)? AS LR_BRACKET query_statement RR_BRACKET
    ;

set_operators
    : set_operator (select_statement | LR_BRACKET query_statement RR_BRACKET)
    ;

set_operator
    : UNION ALL?
    | UNION DISTINCT
    | EXCEPT
    | MINUS_
    | INTERSECT
    ;

select_statement
    : select_clause from_clause? where_clause? group_by_clause? having_clause? qualify_clause?
      order_by_clause? limit_clause?
    | LR_BRACKET select_statement RR_BRACKET
    ;

select_clause
    : SELECT (DISTINCT | ALL)? (TOP DECIMAL)? select_list
    ;

select_list
    : select_list_elem (COMMA select_list_elem)*
    ;

select_list_elem
    : column_elem as_alias?
    | functions as_alias?
    | expr as_alias?
    ;

column_elem
    : (alias DOT)? STAR
    | (alias DOT)? column_name
    | primitive_expression
    | sequenceNextval
    ;

sequenceNextval
    : object_name DOT NEXTVAL
    ;

as_alias
    : AS? alias
    ;

alias
    : id_
    ;

from_clause
    : FROM table_sources
    ;

table_sources
    : table_source (COMMA table_source)*
    ;

table_source
    : table_source_item_joined
    | LR_BRACKET table_source RR_BRACKET
    ;

table_source_item_joined
    : object_ref join_clause*
    ;

object_ref
    : object_name as_alias?
    | LATERAL? LR_BRACKET subquery RR_BRACKET as_alias?
    | LATERAL? functions as_alias?
    | TABLE LR_BRACKET functions RR_BRACKET as_alias?
    ;

join_clause
    : join_type? JOIN join_object (ON join_search_conditions | USING LR_BRACKET column_list RR_BRACKET)?
    | NATURAL join_type? JOIN join_object
    | CROSS JOIN join_object
    ;

join_type
    : INNER
    | (LEFT | RIGHT | FULL) OUTER?
    ;

join_object
    : object_ref
    ;

join_search_conditions
    : join_search_condition ((AND | OR) join_search_condition)*
    ;

join_search_condition
    : NOT? column_elem comparison_operator column_elem
    | NOT? LR_BRACKET join_search_conditions RR_BRACKET
    | expr
    ;

where_clause
    : WHERE expr
    ;

group_by_clause
    : GROUP BY expr_list
    ;

having_clause
    : HAVING expr
    ;

qualify_clause
    : QUALIFY expr
    ;

order_by_clause
    : ORDER BY order_item (COMMA order_item)*
    ;

order_item
    : expr (ASC | DESC)? (NULLS (FIRST | LAST))?
    ;

limit_clause
    : LIMIT expr (OFFSET expr)?
    ;

// Expressions

expr_list
    : expr (COMMA expr)*
    ;

expr
    : primitive_expression
    | full_column_name
    | functions
    | LR_BRACKET subquery RR_BRACKET
    | LR_BRACKET expr RR_BRACKET
    | expr over_clause
    | expr COLON_COLON data_type
    | (PLUS | MINUS) expr
    | expr (STAR | DIVIDE | MODULE) expr
    | expr (PLUS | MINUS | PIPE_PIPE) expr
    | expr comparison_operator expr
    | expr NOT? (LIKE | ILIKE | RLIKE) expr
    | expr IS NOT? NULL_
    | expr NOT? IN LR_BRACKET (subquery | expr_list) RR_BRACKET
    | expr NOT? BETWEEN expr AND expr
    | NOT? EXISTS LR_BRACKET subquery RR_BRACKET
    | NOT expr
    | expr AND expr
    | expr OR expr
    ;

subquery
    : query_statement
    ;

comparison_operator
    : EQ | NE | LT | GT | LE | GE
    ;

over_clause
    : OVER LR_BRACKET (PARTITION BY expr_list)? order_by_clause? window_frame? RR_BRACKET
    ;

window_frame
    : (ROWS | RANGE) (BETWEEN frame_bound AND frame_bound | frame_bound)
    ;

frame_bound
    : UNBOUNDED (PRECEDING | FOLLOWING)
    | CURRENT ROW
    | DECIMAL (PRECEDING | FOLLOWING)
    ;

functions
    : id_ LR_BRACKET date_or_timepart (COMMA expr)* RR_BRACKET
    | id_ LR_BRACKET (alias DOT)? STAR RR_BRACKET
    | CAST LR_BRACKET expr AS data_type RR_BRACKET
    | function_call
    | case_expression
    ;

function_call
    : aggregate_function
    | object_name LR_BRACKET (expr_list | arguments)? RR_BRACKET
    ;

arguments
    : id_ ARROW expr (COMMA id_ ARROW expr)*
    ;

aggregate_function
    : id_ LR_BRACKET (DISTINCT | ALL) expr_list RR_BRACKET
    | id_ LR_BRACKET expr_list? RR_BRACKET WITHIN GROUP LR_BRACKET order_by_clause RR_BRACKET
    ;

case_expression
    : CASE expr? (WHEN expr THEN expr)+ (ELSE expr)? END
    ;

date_or_timepart
    : YEAR | QUARTER | MONTH | WEEK | DAY | HOUR | MINUTE | SECOND
    ;

primitive_expression
    : STRING
    | DOLLAR_STRING
    | MINUS? (DECIMAL | REAL | FLOAT)
    | TRUE
    | FALSE
    | NULL_
    | VARIABLE
    ;

full_column_name
    : db_name = id_ DOT schema = id_ DOT tab_name = id_ DOT col_name = id_
    | schema = id_ DOT tab_name = id_ DOT col_name = id_
    | tab_name = id_ DOT col_name = id_
    | col_name = id_
    ;

object_name
    : db_name = id_ DOT schema = id_ DOT object = id_
    | db_name = id_ DOT DOT object = id_
    | schema = id_ DOT object = id_
    | object = id_
    ;

column_list_in_parentheses
    : LR_BRACKET column_list RR_BRACKET
    ;

column_list
    : column_name (COMMA column_name)*
    ;

column_name
    : id_
    ;

id_
    : ID
    | DOUBLE_QUOTE_ID
    | builtin_function
    | non_reserved_word
    ;

builtin_function
    : AVG | COUNT | MAX | MIN | SUM
    | CURRENT_DATE | CURRENT_TIME | CURRENT_TIMESTAMP | CURRENT_USER | SYSDATE
    ;

non_reserved_word
    : COMMENT | FIRST | LAST | LANGUAGE | NULLS | OFFSET | RANGE | ROW | ROWS | SECURE | REPLACE
    | RETURNS | MATERIALIZED | RECURSIVE | PARTITION | PRECEDING | FOLLOWING | UNBOUNDED
    | YEAR | QUARTER | MONTH | WEEK | DAY | HOUR | MINUTE | SECOND | FUNCTION | PROCEDURE
    | VIEW | TABLE | CALL | COPY | MERGE | UPDATE | DELETE | INSERT | VALUES | IF | LIMIT
    ;
