/*
 * Oracle SQL and PL/SQL grammar for the Parsers assembly (written for this project).
 * It models the statements the PL/SQL interpreter reads; other statements are kept as
 * other_statement up to the next semicolon or slash.
 */
parser grammar PlSqlParser;

options { tokenVocab = PlSqlLexer; }

// Statements are separated by ';' or '/' (SQL*Plus), so an unknown statement cannot start in the
// middle of another one
sql_script
    : (sql_plus_command | unit_statement (SEMICOLON | SOLIDUS)+ | SEMICOLON | SOLIDUS)* unit_statement? EOF
    ;

// SQL*Plus commands end at the end of their line, without a separator
sql_plus_command
    : bind_variable_declaration
    ;

unit_statement
    : create_function_body
    | create_procedure_body
    | create_package
    | create_package_body
    | create_view
    | create_materialized_view
    | create_table
    | alter_table
    | drop_table
    | drop_view
    | rename_object
    | anonymous_block
    | call_statement
    | data_manipulation_language_statements
    | transaction_control_statements
    | explain_statement
    | other_statement
    ;

other_statement
    : ~(SEMICOLON | SOLIDUS | BEGIN | DECLARE)+
    ;

// DDL

create_view
    : CREATE (OR REPLACE)? (NO? FORCE)? (EDITIONABLE | NONEDITIONABLE)? VIEW tableview_name view_options?
      AS select_statement subquery_restriction_clause?
    ;

view_options
    : view_alias_constraint
    ;

view_alias_constraint
    : LEFT_PAREN table_alias += column_name (COMMA table_alias += column_name)* RIGHT_PAREN
    ;

subquery_restriction_clause
    : WITH (READ ONLY | CHECK OPTION) (CONSTRAINT constraint_name)?
    ;

create_materialized_view
    : CREATE MATERIALIZED VIEW tableview_name (LEFT_PAREN column_list RIGHT_PAREN)? ~(AS)*? AS select_statement
    ;

create_table
    : CREATE (GLOBAL TEMPORARY | PRIVATE TEMPORARY)? TABLE tableview_name table_definition ~(SEMICOLON | SOLIDUS)*
    ;

table_definition
    : relational_table                                                                   # relation
    | (LEFT_PAREN column_list RIGHT_PAREN)? ~(AS | SEMICOLON | SOLIDUS)* AS select_statement # ctas
    ;

relational_table
    : LEFT_PAREN relational_property (COMMA relational_property)* RIGHT_PAREN
    ;

relational_property
    : column_definition
    | out_of_line_constraint
    ;

column_definition
    : column_name (datatype | type_name = type_spec_name) (DEFAULT expression)? inline_constraint*
    ;

inline_constraint
    : (CONSTRAINT constraint_name)? (NOT? NULL_ | UNIQUE | PRIMARY KEY | references_clause | CHECK LEFT_PAREN condition RIGHT_PAREN) constraint_state?
    ;

constraint_state
    : (ENABLE | DISABLE | VALIDATE | NOVALIDATE | RELY | NORELY)+
    ;

out_of_line_constraint
    : (CONSTRAINT constraint_name)?
      ( UNIQUE LEFT_PAREN column_name (COMMA column_name)* RIGHT_PAREN
      | PRIMARY KEY LEFT_PAREN column_name (COMMA column_name)* RIGHT_PAREN
      | foreign_key_clause
      | CHECK LEFT_PAREN condition RIGHT_PAREN
      ) constraint_state?
    ;

foreign_key_clause
    : FOREIGN KEY paren_column_list references_clause on_delete_clause?
    ;

references_clause
    : REFERENCES tableview_name paren_column_list? on_delete_clause?
    ;

on_delete_clause
    : ON DELETE (CASCADE | SET NULL_)
    ;

constraint_name
    : identifier
    ;

alter_table
    : ALTER TABLE tableview_name (constraint_clauses | ~(SEMICOLON | SOLIDUS)+)
    ;

constraint_clauses
    : ADD LEFT_PAREN out_of_line_constraint (COMMA out_of_line_constraint)* RIGHT_PAREN
    | ADD out_of_line_constraint+
    ;

drop_table
    : DROP TABLE tableview_name ~(SEMICOLON | SOLIDUS)*
    ;

drop_view
    : DROP VIEW tableview_name ~(SEMICOLON | SOLIDUS)*
    ;

rename_object
    : RENAME identifier TO identifier
    ;

// Routines and packages

create_function_body
    : CREATE (OR REPLACE)? (EDITIONABLE | NONEDITIONABLE)? FUNCTION function_name = routine_name_decl
      (LEFT_PAREN parameter (COMMA parameter)* RIGHT_PAREN)?
      RETURN func_return_type = type_spec routine_attributes*
      (IS | AS) (seq_of_declare_specs? body | call_spec)
    ;

create_procedure_body
    : CREATE (OR REPLACE)? (EDITIONABLE | NONEDITIONABLE)? PROCEDURE procedure_name = routine_name_decl
      (LEFT_PAREN parameter (COMMA parameter)* RIGHT_PAREN)?
      routine_attributes* (IS | AS) (seq_of_declare_specs? body | call_spec | EXTERNAL)
    ;

routine_name_decl
    : (identifier PERIOD)? id_expression
    | identifier
    ;

routine_attributes
    : AUTHID (CURRENT_USER | DEFINER)
    | DETERMINISTIC
    | PIPELINED
    | PARALLEL_ENABLE
    | RESULT_CACHE
    ;

call_spec
    : LANGUAGE ~(SEMICOLON)+
    ;

create_package
    : CREATE (OR REPLACE)? (EDITIONABLE | NONEDITIONABLE)? PACKAGE (schema_object_name = identifier PERIOD)? package_name = identifier
      routine_attributes* (IS | AS) package_obj_spec* END identifier?
    ;

create_package_body
    : CREATE (OR REPLACE)? (EDITIONABLE | NONEDITIONABLE)? PACKAGE BODY (schema_object_name = identifier PERIOD)? package_name = identifier
      (IS | AS) package_obj_body* (BEGIN seq_of_statements)? END identifier?
    ;

package_obj_spec
    : PROCEDURE identifier (LEFT_PAREN parameter (COMMA parameter)* RIGHT_PAREN)? routine_attributes* SEMICOLON
    | FUNCTION identifier (LEFT_PAREN parameter (COMMA parameter)* RIGHT_PAREN)? RETURN type_spec routine_attributes* SEMICOLON
    | declare_spec
    ;

package_obj_body
    : procedure_body
    | function_body
    | declare_spec
    ;

procedure_body
    : PROCEDURE identifier (LEFT_PAREN parameter (COMMA parameter)* RIGHT_PAREN)? (IS | AS)
      (seq_of_declare_specs? body | call_spec | EXTERNAL) SEMICOLON
    ;

function_body
    : FUNCTION identifier (LEFT_PAREN parameter (COMMA parameter)* RIGHT_PAREN)? RETURN func_return_type = type_spec
      routine_attributes* (IS | AS) (seq_of_declare_specs? body | call_spec) SEMICOLON
    ;

parameter
    : parameter_name = identifier param_mode = (IN | OUT | INOUT)? (IN OUT)? NOCOPY? type_spec default_value_part?
    ;

default_value_part
    : (ASSIGN_OP | DEFAULT) expression
    ;

type_spec
    : datatype
    | REF? type_name = type_spec_name (PERCENT_TYPE | PERCENT_ROWTYPE)?
    ;

type_spec_name
    : identifier (PERIOD id_expression)*
    ;

// PL/SQL blocks

anonymous_block
    : (DECLARE seq_of_declare_specs)? BEGIN seq_of_statements (EXCEPTION exception_handler+)? END
    ;

seq_of_declare_specs
    : declare_spec+
    ;

declare_spec
    : ~(BEGIN | END | PROCEDURE | FUNCTION | SEMICOLON)+ SEMICOLON
    | procedure_body
    | function_body
    ;

body
    : BEGIN seq_of_statements exception_block? END identifier?
    ;

exception_block
    : EXCEPTION exception_handler+
    ;

exception_handler
    : WHEN exception_name += column_name (OR exception_name += column_name)* THEN seq_of_statements
    ;

block
    : DECLARE seq_of_declare_specs? body
    | body
    ;

seq_of_statements
    : (statement (SEMICOLON | EOF) | label_declaration)+
    ;

label_declaration
    : LESS_THAN_OP LESS_THAN_OP identifier GREATER_THAN_OP GREATER_THAN_OP
    ;

statement
    : block                                 # blockStatement
    | case_statement                        # case
    | if_statement                          # conditional
    | (loop_statement | forall_statement)   # loop
    | call_statement                        # function
    | sql_statement                         # sqlStatement
    | assignment_statement                  # other
    | exit_statement                        # other
    | raise_statement                       # other
    | return_statement                      # other
    | null_statement                        # other
    | goto_statement                        # other
    ;

assignment_statement
    : (general_element | bind_variable) ASSIGN_OP expression
    ;

exit_statement
    : (EXIT | CONTINUE) identifier? (WHEN condition)?
    ;

raise_statement
    : RAISE identifier?
    ;

return_statement
    : RETURN expression?
    ;

null_statement
    : NULL_
    ;

goto_statement
    : GOTO identifier
    ;

if_statement
    : IF condition THEN seq_of_statements elsif_part* else_part? END IF
    ;

elsif_part
    : ELSIF condition THEN seq_of_statements
    ;

else_part
    : ELSE seq_of_statements
    ;

case_statement
    : simple_case_statement
    | searched_case_statement
    ;

simple_case_statement
    : CASE case_var = expression simple_case_when_part+ case_else_part? END CASE?
    ;

simple_case_when_part
    : WHEN expression THEN seq_of_statements
    ;

searched_case_statement
    : CASE searched_case_when_part+ case_else_part? END CASE?
    ;

searched_case_when_part
    : WHEN condition THEN seq_of_statements
    ;

case_else_part
    : ELSE seq_of_statements
    ;

loop_statement
    : (WHILE condition | FOR cursor_loop_param)? LOOP seq_of_statements END LOOP identifier?
    ;

cursor_loop_param
    : identifier IN REVERSE? ~(LOOP)+
    ;

forall_statement
    : FORALL index_name IN bounds_clause sql_statement
    ;

index_name
    : identifier
    ;

bounds_clause
    : expression DOUBLE_PERIOD expression
    | INDICES OF ~(SAVE | INSERT | UPDATE | DELETE | MERGE | EXECUTE)+
    | VALUES OF identifier
    ;

call_statement
    : CALL? function_call (INTO bind_variable)?
    ;

sql_statement
    : execute_immediate                        # executeImmediate
    | data_manipulation_language_statements    # dml
    | cursor_manipulation_statements           # cursor
    | transaction_control_statements           # transaction
    ;

execute_immediate
    : EXECUTE IMMEDIATE expression ~(SEMICOLON)*
    ;

cursor_manipulation_statements
    : (OPEN | CLOSE | FETCH) ~(SEMICOLON)+
    ;

transaction_control_statements
    : commit_statement
    | rollback_statement
    | savepoint_statement
    | set_transaction_command
    | set_constraint_command
    ;

commit_statement
    : COMMIT WORK? ~(SEMICOLON | SOLIDUS)*
    ;

rollback_statement
    : ROLLBACK WORK? (TO SAVEPOINT? identifier)?
    ;

savepoint_statement
    : SAVEPOINT identifier
    ;

set_transaction_command
    : SET TRANSACTION ~(SEMICOLON | SOLIDUS)*
    ;

set_constraint_command
    : SET (CONSTRAINT | CONSTRAINTS) ~(SEMICOLON | SOLIDUS)*
    ;

bind_variable_declaration
    : VARIABLE identifier type_spec
    ;

explain_statement
    : EXPLAIN PLAN ~(FOR)* FOR (select_statement | update_statement | delete_statement | insert_statement | merge_statement)
    ;

// DML

data_manipulation_language_statements
    : select_statement       # select
    | insert_statement       # insert
    | update_statement       # update
    | delete_statement       # delete
    | merge_statement        # merge
    | lock_table_statement   # lock
    ;

lock_table_statement
    : LOCK TABLE ~(SEMICOLON | SOLIDUS)+
    ;

select_statement
    : select_only_statement for_update_clause?
    ;

select_only_statement
    : subquery_factoring_clause? subquery
    ;

for_update_clause
    : FOR UPDATE ~(SEMICOLON | SOLIDUS | RIGHT_PAREN)*
    ;

subquery_factoring_clause
    : WITH factoring_element (COMMA factoring_element)*
    ;

factoring_element
    : identifier paren_column_list? AS LEFT_PAREN subquery order_by_clause? RIGHT_PAREN
    ;

subquery
    : subquery_basic_elements subquery_operation_part*
    ;

subquery_basic_elements
    : query_block
    | LEFT_PAREN subquery RIGHT_PAREN
    ;

subquery_operation_part
    : unionType subquery_basic_elements
    ;

unionType
    : UNION ALL?
    | INTERSECT
    | MINUS
    ;

query_block
    : SELECT (DISTINCT | UNIQUE | ALL)? selected_list into_clause? from_clause? where_clause? hierarchical_query_clause?
      group_by_clause? order_by_clause? fetch_clause?
    ;

selected_list
    : ASTERISK
    | select_list_elements (COMMA select_list_elements)*
    ;

select_list_elements
    : tableview_name PERIOD star = ASTERISK
    | sequence_value alias_id?
    | column_name alias_id?
    | function_call alias_id?
    | expression alias_id?
    ;

alias_id
    : AS? identifier
    ;

into_clause
    : (BULK COLLECT)? INTO into_clause_value (COMMA into_clause_value)*
    ;

into_clause_value
    : var_name
    | general_element
    | bind_variable
    ;

var_name
    : db = identifier PERIOD schema = identifier PERIOD name = identifier
    | schema = identifier PERIOD name = identifier
    | name = identifier
    ;

bind_variable
    : BINDVAR
    | COLON identifier
    ;

from_clause
    : FROM table_ref_list
    ;

table_ref_list
    : table_ref (COMMA table_ref)*
    ;

table_ref
    : table_ref_aux join_clause*
    ;

table_ref_aux
    : (dml_table_expression_clause | LEFT_PAREN table_ref RIGHT_PAREN | ONLY LEFT_PAREN dml_table_expression_clause RIGHT_PAREN) alias_id?
    ;

dml_table_expression_clause
    : tableview_name
    | LATERAL? LEFT_PAREN select_statement RIGHT_PAREN
    | TABLE LEFT_PAREN expression RIGHT_PAREN
    ;

join_clause
    : join_type? JOIN table_ref_aux (join_on_part | join_using_part)*
    | CROSS JOIN table_ref_aux
    | NATURAL join_type? JOIN table_ref_aux
    ;

join_type
    : INNER
    | (FULL | LEFT | RIGHT) OUTER?
    ;

join_on_part
    : ON condition
    ;

join_using_part
    : USING paren_column_list
    ;

where_clause
    : WHERE condition
    ;

hierarchical_query_clause
    : (CONNECT BY NOCYCLE? condition (START WITH condition)? | START WITH condition CONNECT BY NOCYCLE? condition)
    ;

group_by_clause
    : GROUP BY expression (COMMA expression)* (HAVING condition)?
    | HAVING condition
    ;

order_by_clause
    : ORDER SIBLINGS? BY order_by_elements (COMMA order_by_elements)*
    ;

order_by_elements
    : expression (ASC | DESC)? (NULLS (FIRST | LAST))?
    ;

fetch_clause
    : (OFFSET expression (ROW | ROWS))? FETCH (FIRST | NEXT) expression? (ROW | ROWS) (ONLY | WITH TIES)
    ;

insert_statement
    : INSERT (single_table_insert | multi_table_insert)
    ;

single_table_insert
    : insert_into_clause (values_clause static_returning_clause? | select_statement)
    ;

multi_table_insert
    : (ALL multi_table_element+ | conditional_insert_clause) select_statement
    ;

multi_table_element
    : insert_into_clause values_clause?
    ;

conditional_insert_clause
    : (ALL | FIRST)? conditional_insert_when_part+ conditional_insert_else_part?
    ;

conditional_insert_when_part
    : WHEN condition THEN multi_table_element+
    ;

conditional_insert_else_part
    : ELSE multi_table_element+
    ;

insert_into_clause
    : INTO general_table_ref paren_column_list?
    ;

general_table_ref
    : (dml_table_expression_clause | ONLY LEFT_PAREN dml_table_expression_clause RIGHT_PAREN) table_alias = identifier?
    ;

values_clause
    : VALUES (LEFT_PAREN expressions RIGHT_PAREN | expressions)
    ;

static_returning_clause
    : (RETURNING | RETURN) expressions into_clause
    ;

update_statement
    : UPDATE general_table_ref update_set_clause from_clause? where_clause? static_returning_clause?
    ;

update_set_clause
    : SET (column_based_update_set_clause (COMMA column_based_update_set_clause)* | VALUE LEFT_PAREN identifier RIGHT_PAREN EQUALS_OP expression)
    ;

column_based_update_set_clause
    : column_name EQUALS_OP expression
    | paren_column_list EQUALS_OP LEFT_PAREN select_statement RIGHT_PAREN
    ;

delete_statement
    : DELETE FROM? general_table_ref where_clause? static_returning_clause?
    ;

merge_statement
    : MERGE INTO target = tableview_name table_alias = identifier? USING source = selected_tableview ON LEFT_PAREN condition RIGHT_PAREN
      merge_match_clause*
    ;

selected_tableview
    : (tableview_name | LEFT_PAREN select_statement RIGHT_PAREN) table_alias = identifier?
    ;

merge_match_clause
    : WHEN MATCHED THEN merge_update_clause       # merge_update
    | WHEN NOT MATCHED THEN merge_insert_clause   # merge_insert
    ;

merge_update_clause
    : UPDATE SET merge_element (COMMA merge_element)* where_clause? (DELETE where_clause)?
    ;

merge_element
    : column_name EQUALS_OP expression
    ;

merge_insert_clause
    : INSERT paren_column_list? values_clause where_clause?
    ;

// Expressions

expressions
    : expression (COMMA expression)*
    ;

condition
    : expression
    ;

expression
    : atom
    | logical_expression
    | cursor_expression
    ;

cursor_expression
    : CURSOR LEFT_PAREN subquery RIGHT_PAREN
    ;

logical_expression
    : NOT logical_expression
    | logical_expression AND logical_expression
    | logical_expression OR logical_expression
    | relational_expression (IS NOT? (NULL_ | NAN | EMPTY_))*
    ;

relational_expression
    : relational_expression relational_operator relational_expression
    | compound_expression
    ;

relational_operator
    : EQUALS_OP | NOT_EQUAL_OP | LESS_THAN_OP | GREATER_THAN_OP | LESS_THAN_OR_EQUALS_OP | GREATER_THAN_OR_EQUALS_OP
    ;

compound_expression
    : concatenation (NOT? (IN in_elements | BETWEEN concatenation AND concatenation | (LIKE | LIKEC) concatenation (ESCAPE concatenation)?))?
    ;

in_elements
    : LEFT_PAREN (subquery | expressions) RIGHT_PAREN
    ;

concatenation
    : concatenation (ASTERISK | SOLIDUS) concatenation
    | concatenation (PLUS_SIGN | MINUS_SIGN) concatenation
    | concatenation BAR BAR concatenation
    | unary_expression
    ;

unary_expression
    : (MINUS_SIGN | PLUS_SIGN | PRIOR) unary_expression
    | EXISTS LEFT_PAREN select_only_statement RIGHT_PAREN
    | case_expression
    | atom
    ;

case_expression
    : CASE expression? (WHEN expression THEN expression)+ (ELSE expression)? END
    ;

atom
    : constant
    | sequence_value
    | function_call
    | column_name
    | datatype
    | bind_variable
    | LEFT_PAREN select_statement RIGHT_PAREN
    | LEFT_PAREN expression RIGHT_PAREN
    | LEFT_PAREN expressions RIGHT_PAREN
    ;

sequence_value
    : (schema = identifier PERIOD)? seqName = identifier PERIOD valueType = (NEXTVAL | CURRVAL)
    ;

function_call
    : standard_function
    | routine_name function_argument
    ;

routine_name
    : schema = identifier PERIOD package = identifier PERIOD name = identifier
    | schema_or_package = identifier PERIOD name = identifier
    | name = identifier AT_SIGN link_name = identifier
    | name = identifier
    ;

function_argument
    : LEFT_PAREN (argument (COMMA argument)*)? RIGHT_PAREN
    ;

argument
    : (identifier EQUALS_OP GREATER_THAN_OP)? expression
    ;

standard_function
    : numeric_function_wrapper
    | string_function
    ;

numeric_function_wrapper
    : numeric_function
    ;

numeric_function
    : (COUNT | SUM | AVG | MIN | MAX) LEFT_PAREN (DISTINCT | ALL)? (tableview_name PERIOD)? star = ASTERISK RIGHT_PAREN over_clause?
    | (COUNT | SUM | AVG | MIN | MAX) LEFT_PAREN (DISTINCT | ALL)? expression RIGHT_PAREN over_clause?
    | ROUND LEFT_PAREN expression (COMMA expression)? RIGHT_PAREN
    ;

over_clause
    : OVER LEFT_PAREN ~RIGHT_PAREN* RIGHT_PAREN
    ;

string_function
    : SUBSTR LEFT_PAREN expression COMMA expression (COMMA expression)? RIGHT_PAREN
    | TO_CHAR LEFT_PAREN expression (COMMA quoted_string)* RIGHT_PAREN
    | DECODE LEFT_PAREN expressions RIGHT_PAREN
    | CHR LEFT_PAREN concatenation USING NCHAR_CS RIGHT_PAREN
    | NVL LEFT_PAREN expression COMMA expression RIGHT_PAREN
    | TRIM LEFT_PAREN ((LEADING | TRAILING | BOTH)? quoted_string? FROM)? concatenation RIGHT_PAREN
    | TO_DATE LEFT_PAREN expression (COMMA quoted_string)* RIGHT_PAREN
    ;

datatype
    : native_datatype (LEFT_PAREN (UNSIGNED_INTEGER | ASTERISK) (COMMA UNSIGNED_INTEGER)? (CHAR | BYTE)? RIGHT_PAREN)?
    | DATE quoted_string
    | TIMESTAMP quoted_string (AT TIME ZONE quoted_string)?
    | INTERVAL quoted_string bindvar_or_regular_id?
    ;

bindvar_or_regular_id
    : identifier
    | bind_variable
    ;

native_datatype
    : NUMBER | INTEGER | INT | SMALLINT | FLOAT | DECIMAL | BINARY_INTEGER | PLS_INTEGER | BOOLEAN
    | VARCHAR2 | VARCHAR | NVARCHAR2 | CHAR | NCHAR | CLOB | NCLOB | BLOB | RAW | LONG | DATE | TIMESTAMP
    ;

constant
    : numeric
    | quoted_string+
    | NULL_
    | TRUE
    | FALSE
    | DEFAULT
    ;

numeric
    : UNSIGNED_INTEGER
    | APPROXIMATE_NUM_LIT
    ;

quoted_string
    : CHAR_STRING
    | NATIONAL_CHAR_STRING_LIT
    ;

general_element
    : general_element PERIOD general_element_part
    | general_element_part (PERIOD general_element_part)*
    ;

general_element_part
    : (id_expression PERIOD)? identifier function_argument?
    ;

column_list
    : column_name (COMMA column_name)*
    ;

paren_column_list
    : LEFT_PAREN column_list RIGHT_PAREN
    ;

column_name
    : identifier (PERIOD id_expression)*
    ;

tableview_name
    : first_iden = identifier (PERIOD id_expression)? (AT_SIGN server_name)?
    ;

server_name
    : identifier (PERIOD identifier)*
    ;

identifier
    : id_expression
    ;

id_expression
    : regular_id
    | DELIMITED_ID
    ;

regular_id
    : REGULAR_ID
    | non_reserved_keywords_pre12c_func
    | time_word
    | non_reserved_keywords
    ;

non_reserved_keywords_pre12c_func
    : SYSDATE | SYSTIMESTAMP | USER | UID | ROWNUM | LEVEL
    ;

time_word
    : YEAR | MONTH | DAY | HOUR | MINUTE | SECOND
    ;

non_reserved_keywords
    : BODY | BULK | BYTE | COLLECT | COMMIT | CONSTRAINTS | CONTINUE | COUNT | CURRVAL | DECODE | DETERMINISTIC
    | DISABLE | EDITIONABLE | ENABLE | EXCEPTION | EXECUTE | EXIT | EXPLAIN | EXTERNAL | FIRST | FORCE | INDICES
    | LANGUAGE | LAST | LONG | MATCHED | MAX | MERGE | MIN | NAN | NEXTVAL | NOCOPY | NOCYCLE | NONEDITIONABLE
    | NORELY | NOVALIDATE | NULLS | NUMBER | NVL | OFFSET | PACKAGE | PARALLEL_ENABLE | PIPELINED | PLAN | PRIVATE
    | RAISE | RAW | REF | RELY | RESULT_CACHE | RETURNING | REVERSE | ROLLBACK | ROUND | ROW | ROWS | SAVE
    | SAVEPOINT | SIBLINGS | SUBSTR | SUM | AVG | TEMPORARY | TIES | TO_CHAR | TO_DATE | TRANSACTION | TRIM
    | VALIDATE | VALUE | VARIABLE | WORK | AUTHID | BOTH | LEADING | TRAILING | CHR | IMMEDIATE | LATERAL
    | NCHAR_CS | CLOB | NCLOB | BLOB | BOOLEAN | EMPTY_ | RENAME | REPLACE | OUTER | INNER | FULL | LEFT | RIGHT
    | CROSS | NATURAL | JOIN | CURSOR | GLOBAL | ONLY | READ | KEY | PRIMARY | FOREIGN | REFERENCES | CASCADE
    ;
