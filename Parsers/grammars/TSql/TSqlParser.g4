/*
 * T-SQL grammar for the Parsers assembly (written for this project).
 * It models the statements the T-SQL interpreter reads: batches, DML (SELECT, INSERT, UPDATE,
 * MERGE), the DDL that carries lineage (CREATE TABLE, CREATE TABLE AS SELECT, ALTER TABLE,
 * CREATE VIEW/PROCEDURE/FUNCTION/TRIGGER, CREATE INDEX), control flow and the common other
 * statements; a statement it does not model is kept as an unknown statement.
 */
parser grammar TSqlParser;

options { tokenVocab = TSqlLexer; }

tsql_file
    : batch* EOF
    ;

batch
    : go_statement
    | batch_level_statement SEMI? go_statement*
    | sql_clauses+ go_statement*
    ;

go_statement
    : GO DECIMAL?
    ;

batch_level_statement
    : create_or_alter_function
    | create_or_alter_procedure
    | create_or_alter_dml_trigger
    | create_or_alter_view
    ;

sql_clauses
    : dml_clause SEMI?              # dml
    | cfl_statement SEMI?           # cfl
    | another_statement SEMI?       # another
    | ddl_clause SEMI?              # ddl
    | dbcc_clause SEMI?             # dbcc
    | dbcc_special SEMI?            # dbccSpecial
    | backup_statement SEMI?        # backup
    | SEMI                          # empty
    ;

dml_clause
    : merge_statement               # mergeDml
    | delete_statement              # deleteDml
    | insert_statement              # insertDml
    | select_statement_standalone   # selectDml
    | update_statement              # updateDml
    | bulk_insert_statement         # bulkInsertDml
    | copy_statement                # copyDml
    ;

ddl_clause
    : create_table_as
    | create_table
    | alter_table
    | create_index
    | create_database
    | create_schema
    | alter_database
    | alter_schema_sql
    | drop_database
    | drop_function
    | drop_procedure
    | drop_schema
    | drop_table
    | drop_view
    | drop
    | disable_trigger
    | enable_trigger
    | truncate_table
    | lock_table
    | rename_statement
    | create
    | alter
    ;

cfl_statement
    : block_statement          # beginEnd
    | if_statement             # condition
    | try_catch_statement      # tryCatch
    | while_statement          # loop
    | break_statement          # statement
    | continue_statement       # statement
    | goto_statement           # statement
    | return_statement         # statement
    | throw_statement          # statement
    | print_statement          # statement
    | raiseerror_statement     # statement
    | waitfor_statement        # statement
    ;

another_statement
    : declare_statement             # declare
    | cursor_statement              # cursor
    | execute_statement             # exec
    | transaction_statement         # transaction
    | use_statement                 # unknown
    | set_statement                 # unknown
    | checkpoint_statement          # unknown
    | unknown_statement             # unknown
    ;

// Statements the grammar does not model in detail

unknown_statement
    : (GRANT | REVOKE | DENY | RECONFIGURE | SHUTDOWN | KILL | SETUSER | READTEXT | WRITETEXT | UPDATETEXT | RESTORE) ~(SEMI | GO)*
    ;

dbcc_clause
    : DBCC id_ (LR_BRACKET ~RR_BRACKET* RR_BRACKET)? (WITH ~(SEMI | GO)*)?
    ;

dbcc_special
    : DBCC (SHRINKLOG | SHRINKDATABASE) ~(SEMI | GO)*
    ;

backup_statement
    : BACKUP ~(SEMI | GO)+
    ;

checkpoint_statement
    : CHECKPOINT checkPointDuration = DECIMAL?
    ;

use_statement
    : USE database = id_
    ;

// CREATE, ALTER and DROP statements the grammar does not model
create
    : CREATE ~(SEMI | GO)+
    ;

alter
    : ALTER ~(SEMI | GO)+
    ;

drop
    : DROP ~(SEMI | GO)+
    ;

// Control flow

block_statement
    : BEGIN SEMI? sql_clauses* END SEMI?
    ;

break_statement
    : BREAK SEMI?
    ;

continue_statement
    : CONTINUE SEMI?
    ;

goto_statement
    : GOTO id_ SEMI?
    | id_ COLON SEMI?
    ;

return_statement
    : RETURN expression? SEMI?
    ;

if_statement
    : IF search_condition if_clauses = sql_clauses (ELSE else_clauses = sql_clauses)? SEMI?
    ;

throw_statement
    : THROW (throw_error_number COMMA throw_message COMMA throw_state)? SEMI?
    ;

throw_error_number
    : DECIMAL | LOCAL_ID
    ;

throw_message
    : STRING | LOCAL_ID
    ;

throw_state
    : DECIMAL | LOCAL_ID
    ;

try_catch_statement
    : BEGIN TRY SEMI? try_clauses += sql_clauses+ END TRY SEMI? BEGIN CATCH SEMI? catch_clauses += sql_clauses* END CATCH SEMI?
    ;

waitfor_statement
    : WAITFOR (DELAY | TIME) expression SEMI?
    ;

while_statement
    : WHILE search_condition (sql_clauses | BREAK SEMI? | CONTINUE SEMI?)
    ;

print_statement
    : PRINT (expression | DOUBLE_QUOTE_ID) (COMMA LOCAL_ID)* SEMI?
    ;

raiseerror_statement
    : RAISERROR LR_BRACKET ~RR_BRACKET* RR_BRACKET (WITH ~(SEMI | GO)*)? SEMI?
    ;

// Declarations, cursors, execution, transactions

declare_statement
    : DECLARE LOCAL_ID AS? table_type_definition                                       # declareTable
    | DECLARE declare_local (COMMA declare_local)*                                     # declareVariables
    | DECLARE LOCAL_ID CURSOR ~(SEMI | GO)*                                            # declareCursorVariable
    ;

declare_local
    : LOCAL_ID AS? data_type (EQUAL expression)?
    ;

table_type_definition
    : TABLE LR_BRACKET column_def_table_constraints RR_BRACKET
    ;

cursor_statement
    : CLOSE GLOBAL? cursor_name
    | DEALLOCATE GLOBAL? CURSOR? cursor_name
    | declare_cursor
    | fetch_cursor
    | OPEN GLOBAL? cursor_name
    ;

cursor_name
    : id_
    | LOCAL_ID
    ;

declare_cursor
    : DECLARE cursor_name CURSOR ~(FOR | SEMI | GO)* FOR select_statement_standalone (FOR (READ ONLY | UPDATE (OF column_name_list)?))?
    ;

fetch_cursor
    : FETCH ((NEXT | PRIOR | FIRST | LAST | (ABSOLUTE | RELATIVE) expression)? FROM)? GLOBAL? cursor_name (INTO LOCAL_ID (COMMA LOCAL_ID)*)?
    ;

execute_statement
    : EXECUTE execute_body
    ;

execute_body
    : (return_status = LOCAL_ID EQUAL)? func_proc_name_server_database_schema execute_statement_arg?
    | LR_BRACKET execute_var_string (PLUS execute_var_string)* RR_BRACKET (AS (LOGIN | USER) EQUAL STRING)? (AT_KEYWORD id_)?
    ;

execute_var_string
    : LOCAL_ID
    | STRING
    ;

execute_statement_arg
    : execute_statement_arg_unnamed (COMMA execute_statement_arg)*
    | execute_statement_arg_named (COMMA execute_statement_arg_named)*
    ;

execute_statement_arg_named
    : name = LOCAL_ID EQUAL value = execute_parameter
    ;

execute_statement_arg_unnamed
    : value = execute_parameter
    ;

execute_parameter
    : (constant | LOCAL_ID | id_ | DEFAULT | NULL_) (OUTPUT | OUT)?
    ;

transaction_statement
    : begin_transaction
    | commit
    | rollback
    | save
    ;

begin_transaction
    : BEGIN DISTRIBUTED? (TRAN | TRANSACTION) (id_ | LOCAL_ID)? (WITH MARK STRING?)?
    ;

commit
    : COMMIT (TRAN | TRANSACTION | WORK)? (id_ | LOCAL_ID)?
    ;

rollback
    : ROLLBACK (TRAN | TRANSACTION | WORK)? (id_ | LOCAL_ID)?
    ;

save
    : SAVE (TRAN | TRANSACTION) (id_ | LOCAL_ID)
    ;

set_statement
    : SET LOCAL_ID (DOT id_)? (EQUAL | assignment_operator) expression
    | SET set_special
    ;

set_special
    : ~(SEMI | GO)+
    ;

assignment_operator
    : PLUS_ASSIGN | MINUS_ASSIGN | MULT_ASSIGN | DIV_ASSIGN | MOD_ASSIGN | AND_ASSIGN | XOR_ASSIGN | OR_ASSIGN
    ;

bulk_insert_statement
    : BULK INSERT ~(SEMI | GO)+
    ;

copy_statement
    : COPY INTO ~(SEMI | GO)+
    ;

lock_table
    : LOCK TABLE ~(SEMI | GO)+
    ;

truncate_table
    : TRUNCATE TABLE table_name ~(SEMI | GO)*
    ;

rename_statement
    : RENAME OBJECT DOUBLE_COLON? table_name TO new_table_name = id_         # rename_table
    | RENAME DATABASE DOUBLE_COLON? database_name = id_ TO new_database_name = id_ # rename_database
    | RENAME OBJECT DOUBLE_COLON? table_name COLUMN column_name = id_ TO new_column_name = id_ # rename_column
    ;

disable_trigger
    : DISABLE TRIGGER ~(SEMI | GO)+
    ;

enable_trigger
    : ENABLE TRIGGER ~(SEMI | GO)+
    ;

// DDL

create_database
    : CREATE DATABASE id_ ~(SEMI | GO)*
    ;

create_schema
    : CREATE SCHEMA id_ (AUTHORIZATION id_)?
    ;

alter_database
    : ALTER DATABASE ~(SEMI | GO)+
    ;

alter_schema_sql
    : ALTER SCHEMA ~(SEMI | GO)+
    ;

drop_database
    : DROP DATABASE ~(SEMI | GO)+
    ;

drop_function
    : DROP FUNCTION (IF EXISTS)? func_proc_name_schema (COMMA func_proc_name_schema)*
    ;

drop_procedure
    : DROP proc = (PROC | PROCEDURE) (IF EXISTS)? func_proc_name_schema (COMMA func_proc_name_schema)*
    ;

drop_schema
    : DROP SCHEMA (IF EXISTS)? schema_name = id_
    ;

drop_table
    : DROP TABLE (IF EXISTS)? table_name (COMMA table_name)*
    ;

drop_view
    : DROP VIEW (IF EXISTS)? simple_name (COMMA simple_name)*
    ;

simple_name
    : (schema = id_ DOT)? name = id_
    ;

func_proc_name_schema
    : (schema = id_ DOT)? procedure = id_
    ;

create_table
    : CREATE TABLE table_name LR_BRACKET column_def_table_constraints COMMA? RR_BRACKET table_options*
    ;

table_options
    : ON id_ (LR_BRACKET id_ RR_BRACKET)?
    | TEXTIMAGE_ON id_
    | WITH LR_BRACKET ~RR_BRACKET* RR_BRACKET
    ;

create_table_as
    : CREATE TABLE table_name (LR_BRACKET column_name_list RR_BRACKET)? (WITH LR_BRACKET ~RR_BRACKET* RR_BRACKET)?
      AS select_statement_standalone
    ;

alter_table
    : ALTER TABLE table_name
      ( (WITH (CHECK | NOCHECK))? ADD column_def_table_constraints
      | (WITH (CHECK | NOCHECK))? ADD CONSTRAINT constraint = id_ FOREIGN KEY LR_BRACKET fk = column_name_list RR_BRACKET
        REFERENCES fk_table_name = table_name (LR_BRACKET pk = column_name_list RR_BRACKET)? on_delete_update*
      | ~(SEMI | GO)+
      )
    ;

create_index
    : CREATE UNIQUE? (CLUSTERED | NONCLUSTERED)? INDEX id_ ON table_name LR_BRACKET column_name_list_with_order RR_BRACKET
      (INCLUDE LR_BRACKET column_name_list RR_BRACKET)? (WHERE search_condition)? (WITH LR_BRACKET ~RR_BRACKET* RR_BRACKET)? (ON id_ (LR_BRACKET id_ RR_BRACKET)?)?
    ;

column_def_table_constraints
    : column_def_table_constraint (COMMA? column_def_table_constraint)*
    ;

column_def_table_constraint
    : column_definition
    | table_constraint
    | column_set_definition
    | period_for
    ;

column_set_definition
    : id_ XML COLUMN_SET FOR ALL_SPARSE_COLUMNS
    ;

period_for
    : PERIOD FOR SYSTEM_TIME LR_BRACKET built_in_functions? id_ COMMA id_ RR_BRACKET
    ;

column_definition
    : id_ (data_type | AS expression PERSISTED?) (COLLATE id_)? (IDENTITY (LR_BRACKET identity_values RR_BRACKET)?)?
      (SPARSE | ROWGUIDCOL | FILESTREAM)* null_notnull? column_constraint*
    ;

column_constraint
    : (CONSTRAINT constraint = id_)?
      ( null_notnull
      | (PRIMARY KEY | UNIQUE) (CLUSTERED | NONCLUSTERED)?
      | (FOREIGN KEY)? REFERENCES table_name (LR_BRACKET pk = column_name_list RR_BRACKET)? on_delete_update*
      | CHECK (NOT FOR REPLICATION)? LR_BRACKET search_condition RR_BRACKET
      | DEFAULT table_constraint_default_value
      | IDENTITY (LR_BRACKET identity_values RR_BRACKET)?
      | ROWGUIDCOL
      | SPARSE
      )
    ;

table_constraint
    : (CONSTRAINT constraint = id_)?
      ( (PRIMARY KEY | UNIQUE) (CLUSTERED | NONCLUSTERED)? LR_BRACKET column_name_list_with_order RR_BRACKET (WITH LR_BRACKET ~RR_BRACKET* RR_BRACKET)? (ON id_)?
      | CHECK (NOT FOR REPLICATION)? LR_BRACKET search_condition RR_BRACKET
      | DEFAULT table_constraint_default_value FOR id_
      | FOREIGN KEY LR_BRACKET fk = column_name_list RR_BRACKET REFERENCES fk_table = table_name (LR_BRACKET pk = column_name_list RR_BRACKET)? on_delete_update*
      )
    ;

table_constraint_default_value
    : LR_BRACKET table_constraint_default_value RR_BRACKET
    | expression
    ;

on_delete_update
    : ON (DELETE | UPDATE) (NO ACTION | CASCADE | SET NULL_ | SET DEFAULT)
    | NOT FOR REPLICATION
    ;

null_notnull
    : NOT? NULL_
    ;

column_name_list_with_order
    : id_ (ASC | DESC)? (COMMA id_ (ASC | DESC)?)*
    ;

column_name_list
    : col += id_ (COMMA col += id_)*
    ;

// Routines, views, triggers

create_or_alter_procedure
    : ((CREATE (OR (ALTER | REPLACE))?) | ALTER) proc = (PROC | PROCEDURE) procName = func_proc_name_schema (SEMI DECIMAL)?
      (LR_BRACKET? procedure_param (COMMA procedure_param)* RR_BRACKET?)?
      (WITH procedure_option (COMMA procedure_option)*)? (FOR REPLICATION)? AS sql_clauses*
    ;

procedure_param
    : LOCAL_ID AS? (type_schema = id_ DOT)? data_type VARYING? (EQUAL default_val = default_value)? (OUT | OUTPUT | READONLY)?
    ;

default_value
    : NULL_
    | DEFAULT
    | constant
    | id_
    ;

procedure_option
    : ENCRYPTION
    | RECOMPILE
    | EXECUTE AS (CALLER | SELF | OWNER | STRING)
    | NATIVE_COMPILATION
    | SCHEMABINDING
    ;

create_or_alter_function
    : ((CREATE (OR ALTER)?) | ALTER) FUNCTION funcName = func_proc_name_schema
      (LR_BRACKET procedure_param (COMMA procedure_param)* RR_BRACKET | LR_BRACKET RR_BRACKET)
      func_body
    ;

func_body
    : func_body_returns_select    # returnSelect
    | func_body_returns_table     # returnTable
    | func_body_returns_scalar    # returnScalar
    ;

func_body_returns_select
    : RETURNS TABLE (WITH function_option (COMMA function_option)*)? AS? (RETURN (LR_BRACKET select_statement_standalone RR_BRACKET | select_statement_standalone))
    ;

func_body_returns_table
    : RETURNS LOCAL_ID table_type_definition (WITH function_option (COMMA function_option)*)? AS?
      BEGIN sql_clauses* return_statement? SEMI? END SEMI?
    ;

func_body_returns_scalar
    : RETURNS data_type (WITH function_option (COMMA function_option)*)? AS?
      BEGIN sql_clauses* return_statement SEMI? END SEMI?
    ;

function_option
    : ENCRYPTION
    | SCHEMABINDING
    | RETURNS NULL_ ON NULL_ INPUT
    | CALLED ON NULL_ INPUT
    | EXECUTE AS (CALLER | SELF | OWNER | STRING)
    | INLINE EQUAL (ON | OFF)
    ;

create_or_alter_view
    : ((CREATE (OR ALTER)?) | ALTER) VIEW simple_name (LR_BRACKET column_name_list RR_BRACKET)?
      (WITH view_attribute (COMMA view_attribute)*)? AS select_statement_standalone (WITH CHECK OPTION)? SEMI?
    ;

view_attribute
    : ENCRYPTION
    | SCHEMABINDING
    | VIEW_METADATA
    ;

create_or_alter_dml_trigger
    : ((CREATE (OR ALTER)?) | ALTER) TRIGGER simple_name ON table_name (WITH ~(FOR | AFTER | INSTEAD)+)?
      (FOR | AFTER | INSTEAD OF) dml_trigger_operation (COMMA dml_trigger_operation)*
      (WITH APPEND)? (NOT FOR REPLICATION)? AS sql_clauses+
    ;

dml_trigger_operation
    : INSERT
    | UPDATE
    | DELETE
    ;

// DML

select_statement_standalone
    : with_expression? select_statement
    ;

select_statement
    : query_expression select_order_by_clause? for_clause? option_clause? SEMI?
    ;

with_expression
    : WITH ctes += common_table_expression (COMMA ctes += common_table_expression)*
    ;

common_table_expression
    : expression_name = id_ (LR_BRACKET columns = column_name_list RR_BRACKET)? AS LR_BRACKET cte_query = select_statement RR_BRACKET
    ;

query_expression
    : query_specification select_order_by_clause? sql_union*
    | LR_BRACKET query_expression RR_BRACKET (UNION ALL? query_expression)?
    ;

sql_union
    : set_operator (spec = query_specification | LR_BRACKET op = query_expression RR_BRACKET)
    ;

set_operator
    : UNION ALL?
    | EXCEPT
    | INTERSECT
    ;

query_specification
    : SELECT allOrDistinct = (ALL | DISTINCT)? top = top_clause? columns = select_list
      (INTO into = full_table_name)?
      (FROM from = table_sources)?
      (WHERE where = search_condition)?
      (GROUP BY groupByAll = ALL? group_by_item (COMMA group_by_item)*)?
      (HAVING having = search_condition)?
    ;

top_clause
    : TOP (LR_BRACKET expression RR_BRACKET | DECIMAL) PERCENT? (WITH TIES)?
    ;

group_by_item
    : expression
    ;

select_order_by_clause
    : ORDER BY order_by_expression (COMMA order_by_expression)*
      (OFFSET expression (ROW | ROWS) (FETCH (FIRST | NEXT) expression (ROW | ROWS) ONLY)?)?
    ;

order_by_expression
    : expression (ASC | DESC)?
    ;

for_clause
    : FOR BROWSE
    | FOR (XML | JSON) for_clause_item (COMMA for_clause_item)*
    ;

// RAW, AUTO, PATH('row'), ROOT('x'), TYPE, ELEMENTS XSINIL, INCLUDE_NULL_VALUES ...
for_clause_item
    : id_+ (LR_BRACKET STRING? RR_BRACKET)?
    ;

option_clause
    : OPTION LR_BRACKET ~RR_BRACKET* RR_BRACKET
    ;

select_list
    : selectElement += select_list_elem (COMMA selectElement += select_list_elem)*
    ;

select_list_elem
    : asterisk                                  # star
    | udt_elem                                  # udt
    | next_value                                # next_value_for
    | LOCAL_ID (assignment_operator | EQUAL) expression # assignmentColumn
    | expression_elem                           # expression_column
    ;

asterisk
    : (table_name DOT)? STAR
    | (INSERTED | DELETED) DOT STAR
    ;

udt_elem
    : udt_column_name = id_ DOT non_static_attr = id_ udt_method_arguments as_column_alias?
    | udt_column_name = id_ DOUBLE_COLON static_attr = id_ udt_method_arguments? as_column_alias?
    ;

udt_method_arguments
    : LR_BRACKET (expression (COMMA expression)*)? RR_BRACKET
    ;

next_value
    : NEXT VALUE FOR table_name (OVER LR_BRACKET ~RR_BRACKET* RR_BRACKET)? as_column_alias?
    ;

expression_elem
    : leftAlias = column_alias eq = EQUAL leftAssignment = expression
    | expressionAs = expression as_column_alias?
    ;

as_column_alias
    : AS? column_alias
    ;

column_ref_elem
    : column_elem
    ;

column_elem
    : full_column_name as_column_alias?
    ;

column_alias
    : id_
    | STRING
    ;

as_table_alias
    : AS? table_alias
    ;

table_alias
    : alias = id_ with_table_hints?
    ;

with_table_hints
    : WITH? LR_BRACKET table_hint (COMMA? table_hint)* RR_BRACKET
    ;

table_hint
    : NOLOCK | HOLDLOCK | READPAST | READUNCOMMITTED | READCOMMITTED | REPEATABLEREAD | SERIALIZABLE | UPDLOCK
    | ROWLOCK | PAGLOCK | TABLOCK | TABLOCKX | XLOCK | NOWAIT | FORCESCAN | FORCESEEK
    | INDEX (LR_BRACKET id_ (COMMA id_)* RR_BRACKET | EQUAL id_)
    | id_
    ;

table_sources
    : table_source (COMMA table_source)*
    ;

table_source
    : table_source_item_joined
    | LR_BRACKET table_source RR_BRACKET
    ;

table_source_item_joined
    : table_source_item join_part*
    | LR_BRACKET table_source_item_joined RR_BRACKET join_part*
    ;

table_source_item
    : full_table_name with_table_hints? as_table_alias? (pivot_clause | unpivot_clause)?
    | derived_table as_table_alias? column_alias_list? (pivot_clause | unpivot_clause)?
    | function_call as_table_alias?
    | loc_id = LOCAL_ID as_table_alias?
    | LOCAL_ID DOT function_call as_table_alias?
    | LR_BRACKET merge_statement RR_BRACKET as_table_alias?
    ;

column_alias_list
    : LR_BRACKET column_alias (COMMA column_alias)* RR_BRACKET
    ;

pivot_clause
    : PIVOT LR_BRACKET aggregate_windowed_function FOR full_column_name IN column_alias_list RR_BRACKET as_table_alias
    ;

unpivot_clause
    : UNPIVOT LR_BRACKET id_ FOR id_ IN LR_BRACKET full_column_name (COMMA full_column_name)* RR_BRACKET RR_BRACKET as_table_alias
    ;

derived_table
    : subquery
    | LR_BRACKET subquery (UNION ALL subquery)* RR_BRACKET
    | table_value_constructor
    | LR_BRACKET table_value_constructor RR_BRACKET
    ;

subquery
    : LR_BRACKET select_statement RR_BRACKET
    ;

join_part
    : join_on
    | cross_join
    | apply_
    ;

join_on
    : join_type? JOIN source = table_source ON cond = search_condition
    ;

join_type
    : INNER
    | (LEFT | RIGHT | FULL) OUTER?
    ;

cross_join
    : CROSS JOIN table_source_item
    ;

apply_
    : (CROSS | OUTER) APPLY table_source_item
    ;

insert_statement
    : with_expression? INSERT (TOP LR_BRACKET expression RR_BRACKET PERCENT?)? INTO? ddl_object with_table_hints?
      (LR_BRACKET insert_column_name_list RR_BRACKET)? output_clause? insert_statement_value
    ;

insert_statement_value
    : table_value_constructor        # staticInsert
    | derived_table                  # derivedInsert
    | select_statement               # selectInsert
    | execute_statement              # executeInsert
    | DEFAULT VALUES                 # defaultInsert
    ;

insert_column_name_list
    : col += insert_column_id (COMMA col += insert_column_id)*
    ;

insert_column_id
    : (ignore += id_? DOT)* id_
    ;

table_value_constructor
    : VALUES LR_BRACKET exps += expression_list RR_BRACKET (COMMA LR_BRACKET exps += expression_list RR_BRACKET)*
    ;

expression_list
    : exp += expression (COMMA exp += expression)*
    ;

ddl_object
    : full_table_name
    | LOCAL_ID
    ;

output_clause
    : OUTPUT output_dml_list_elem (COMMA output_dml_list_elem)*
      (INTO (LOCAL_ID | table_name) (LR_BRACKET target_columns = column_name_list RR_BRACKET)?)?
    ;

output_dml_list_elem
    : (expression | asterisk) as_column_alias?
    ;

update_statement
    : with_expression? UPDATE (TOP LR_BRACKET expression RR_BRACKET PERCENT?)? ddl_object with_table_hints?
      SET update_elem (COMMA update_elem)* output_clause? (FROM table_sources)? (WHERE search_condition)? option_clause?
    ;

update_elem
    : LOCAL_ID EQUAL full_column_name (EQUAL | assignment_operator) expression
    | (full_column_name | LOCAL_ID) (EQUAL | assignment_operator) expression
    | udt_column_name = id_ DOT method_name = id_ LR_BRACKET expression_list RR_BRACKET
    ;

delete_statement
    : with_expression? DELETE (TOP LR_BRACKET expression RR_BRACKET PERCENT?)? FROM? delete_statement_from
      with_table_hints? output_clause? (FROM table_sources)? (WHERE search_condition)? option_clause?
    ;

delete_statement_from
    : ddl_object
    | table_alias
    ;

merge_statement
    : with_expression? MERGE (TOP LR_BRACKET expression RR_BRACKET PERCENT?)? INTO? ddl_object with_table_hints? as_table_alias?
      USING table_sources ON search_condition when_matches+ output_clause? option_clause? SEMI
    ;

when_matches
    : (WHEN MATCHED (AND search_condition)? THEN merge_matched)+                              # when_matched
    | WHEN NOT MATCHED (BY TARGET)? (AND search_condition)? THEN merge_not_matched            # when_not_matched_by_target
    | (WHEN NOT MATCHED BY SOURCE (AND search_condition)? THEN merge_matched)+                # when_not_matched_by_source
    ;

merge_matched
    : UPDATE SET update_elem (COMMA update_elem)*
    | DELETE
    ;

merge_not_matched
    : INSERT (LR_BRACKET column_name_list RR_BRACKET)? (table_value_constructor | DEFAULT VALUES)
    ;

// Expressions

search_condition
    : NOT* (predicate | LR_BRACKET search_condition RR_BRACKET)
    | search_condition AND search_condition
    | search_condition OR search_condition
    ;

predicate
    : EXISTS LR_BRACKET select_statement RR_BRACKET                                                   # exists_predicate
    | expression comparison_operator expression                                                       # regular_predicate
    | expression comparison_operator (ALL | SOME | ANY) LR_BRACKET select_statement RR_BRACKET       # subquery_predicate
    | expression NOT* BETWEEN expression AND expression                                               # regular_predicate
    | expression NOT* IN LR_BRACKET (select_statement | expression_list) RR_BRACKET                   # in_predicate
    | expression NOT* LIKE expression (ESCAPE expression)?                                            # regular_predicate
    | expression IS null_notnull                                                                      # regular_predicate
    | expression                                                                                      # regular_predicate
    ;

comparison_operator
    : EQUAL | GREATER | LESS | LESS EQUAL | GREATER EQUAL | LESS GREATER | EXCLAMATION EQUAL | EXCLAMATION GREATER | EXCLAMATION LESS
    ;

expression
    : primitive_expression                                              # primitive
    | function_call                                                     # function
    | expression DOT (value_call | query_call | exist_call | modify_call) # xml_data_type_methods
    | expression COLLATE id_                                            # collate
    | case_expression                                                   # case
    | full_column_name                                                  # colum_name
    | bracket_expression                                                # bracket_expr
    | unary_operator_expression                                         # unary
    | expression op = (STAR | DIVIDE | MODULE) expression               # expressions
    | expression op = (PLUS | MINUS | BIT_AND | BIT_XOR | BIT_OR | DOUBLE_BAR) expression # expressions
    | expression time_zone                                              # time_zone_expr
    | over_clause                                                       # over
    | DOLLAR_ACTION                                                     # dollar_action
    | date_or_time                                                      # date_or_time_expr
    | next_value                                                        # sequence
    | output_column                                                     # output_expr
    ;

output_column
    : (INSERTED | DELETED) DOT column_name = id_
    ;

value_call
    : (VALUE | VALUE_SQUARE_BRACKET) LR_BRACKET ~RR_BRACKET* RR_BRACKET
    ;

query_call
    : (QUERY | QUERY_SQUARE_BRACKET) LR_BRACKET ~RR_BRACKET* RR_BRACKET
    ;

exist_call
    : (EXIST | EXIST_SQUARE_BRACKET) LR_BRACKET ~RR_BRACKET* RR_BRACKET
    ;

modify_call
    : (MODIFY | MODIFY_SQUARE_BRACKET) LR_BRACKET ~RR_BRACKET* RR_BRACKET
    ;

time_zone
    : AT_KEYWORD TIME ZONE expression
    ;

date_or_time
    : YEAR | QUARTER | MONTH | DAYOFYEAR | DAY | WEEK | WEEKDAY | HOUR | MINUTE | SECOND | MILLISECOND | MICROSECOND
    | NANOSECOND | YY | YYYY | QQ | Q | MM | M | DY | Y | DD | D | WK | WW | DW | HH | MI | N | SS | S | MS | MCS | NS
    ;

primitive_expression
    : DEFAULT
    | NULL_
    | LOCAL_ID
    | constant
    ;

case_expression
    : CASE caseExpr = expression switch_section+ (ELSE elseExpr = expression)? END
    | CASE switch_search_condition_section+ (ELSE elseExpr = expression)? END
    ;

switch_section
    : WHEN expression THEN expression
    ;

switch_search_condition_section
    : WHEN search_condition THEN expression
    ;

unary_operator_expression
    : BIT_NOT expression
    | op = (PLUS | MINUS) expression
    ;

bracket_expression
    : LR_BRACKET expression RR_BRACKET
    | subquery
    ;

function_call
    : ranking_windowed_function                                 # ranking_windowed
    | aggregate_windowed_function                               # aggregate_windowed
    | analytic_windowed_function                                # analytic_windowed
    | built_in_functions                                        # built_in_func
    | scalar_function_name LR_BRACKET expression_list? RR_BRACKET # scalar_func
    ;

ranking_windowed_function
    : (RANK | DENSE_RANK | ROW_NUMBER) LR_BRACKET RR_BRACKET over_clause
    | NTILE LR_BRACKET expression RR_BRACKET over_clause
    ;

aggregate_windowed_function
    : name = (AVG | MAX | MIN | SUM | STDEV | STDEVP | VAR | VARP) LR_BRACKET all_distinct_expression RR_BRACKET over_clause?
    | name = (COUNT | COUNT_BIG) LR_BRACKET (STAR | all_distinct_expression) RR_BRACKET over_clause?
    | name = CHECKSUM_AGG LR_BRACKET all_distinct_expression RR_BRACKET
    | name = GROUPING LR_BRACKET expression RR_BRACKET
    | name = GROUPING_ID LR_BRACKET expression_list RR_BRACKET
    | name = STRING_AGG LR_BRACKET expression COMMA separator = (STRING | LOCAL_ID) RR_BRACKET (WITHIN GROUP LR_BRACKET ~RR_BRACKET* RR_BRACKET)?
    ;

analytic_windowed_function
    : (FIRST_VALUE | LAST_VALUE) LR_BRACKET expression RR_BRACKET over_clause
    | (LAG | LEAD) LR_BRACKET expression (COMMA expression (COMMA expression)?)? RR_BRACKET over_clause
    ;

all_distinct_expression
    : (ALL | DISTINCT)? expression
    ;

over_clause
    : OVER LR_BRACKET (PARTITION BY expression_list)? (ORDER BY order_by_expression (COMMA order_by_expression)*)? row_or_range_clause? RR_BRACKET
    ;

row_or_range_clause
    : (ROWS | RANGE) ~RR_BRACKET+
    ;

built_in_functions
    : CAST LR_BRACKET expression AS data_type RR_BRACKET
    | TRY_CAST LR_BRACKET expression AS data_type RR_BRACKET
    | CONVERT LR_BRACKET data_type COMMA expression (COMMA expression)? RR_BRACKET
    | TRY_CONVERT LR_BRACKET data_type COMMA expression (COMMA expression)? RR_BRACKET
    | COALESCE LR_BRACKET expression_list RR_BRACKET
    | NULLIF LR_BRACKET expression COMMA expression RR_BRACKET
    | IIF LR_BRACKET search_condition COMMA expression COMMA expression RR_BRACKET
    | (DATEADD | DATEDIFF | DATEDIFF_BIG) LR_BRACKET date_or_time COMMA expression COMMA expression RR_BRACKET
    | (DATENAME | DATEPART) LR_BRACKET date_or_time COMMA expression RR_BRACKET
    | (CURRENT_TIMESTAMP | CURRENT_USER | CURRENT_DATE | SESSION_USER | SYSTEM_USER | USER)
    | (CHECKSUM | BINARY_CHECKSUM) LR_BRACKET (STAR | expression (COMMA expression)*) RR_BRACKET
    | ISNULL LR_BRACKET expression COMMA expression RR_BRACKET
    | IDENTITY LR_BRACKET data_type (COMMA DECIMAL COMMA DECIMAL)? RR_BRACKET
    ;

scalar_function_name
    : func_proc_name_server_database_schema
    | RIGHT
    | LEFT
    | BINARY_CHECKSUM
    | CHECKSUM
    ;

full_table_name
    : server = id_ DOT database = id_ DOT schema = id_? DOT table = id_
    | database = id_ DOT schema = id_? DOT table = id_
    | schema = id_ DOT table = id_
    | table = id_
    ;

table_name
    : database = id_ DOT schema = id_? DOT table = id_
    | schema = id_ DOT table = id_
    | table = id_
    ;

func_proc_name_server_database_schema
    : server = id_ DOT database = id_ DOT schema = id_? DOT procedure = id_
    | database = id_ DOT schema = id_? DOT procedure = id_
    | schema = id_ DOT procedure = id_
    | procedure = id_
    ;

full_column_name
    : server = id_ DOT schema = id_ DOT tablename = id_ DOT column_name = id_
    | schema = id_ DOT tablename = id_ DOT column_name = id_
    | tablename = id_ DOT column_name = id_
    | (DELETED | INSERTED) DOT column_name = id_
    | column_name = id_
    ;

data_type
    : NATIONAL? (CHAR | CHARACTER) VARYING? length?
    | double_prec = DOUBLE PRECISION?
    | name = id_ DOT id_
    | ext_type = id_ IDENTITY length?
    | ext_type = id_ length
    | unscaled_type = id_
    ;

length
    : LR_BRACKET (MAX | scale_noparen = DECIMAL | identity_values) RR_BRACKET
    ;

identity_values
    : seed = signed_numeric_literal COMMA inc = signed_numeric_literal
    ;

constant
    : STRING
    | BINARY
    | MINUS? (DECIMAL | REAL | FLOAT)
    | MINUS? dollar = DOLLAR (DECIMAL | FLOAT)
    ;

signed_numeric_literal
    : MINUS? (DECIMAL | REAL | FLOAT)
    ;

id_
    : ID
    | TEMP_ID
    | DOUBLE_QUOTE_ID
    | SQUARE_BRACKET_ID
    | keyword
    | STRING
    ;

simple_id
    : ID
    ;

// Keywords that may also name objects and columns
keyword
    : INSERTED | DELETED | ABSOLUTE | ACTION | AFTER | ALL_SPARSE_COLUMNS | APPEND | AT_KEYWORD | AVG | BINARY_CHECKSUM
    | BINARY_KEYWORD | CALLED | CALLER | CAST | CATCH | CHAR | CHARACTER | CHECKSUM | CHECKSUM_AGG | COALESCE
    | COLUMN_SET | COPY | COUNT_BIG | D | DATEADD | DATEDIFF | DATEDIFF_BIG | DATENAME | DATEPART | DAY
    | DAYOFYEAR | DD | DELAY | DENSE_RANK | DISABLE | DW | DY | ENABLE | ENCRYPTION | EXIST
    | EXIST_SQUARE_BRACKET | FILESTREAM | FIRST | FIRST_VALUE | FORCESCAN | FORCESEEK | GLOBAL | GROUPING
    | GROUPING_ID | HH | HOLDLOCK | HOUR | IIF | INCLUDE | INLINE | INPUT | INSTEAD | ISNULL | JSON | LAG
    | LAST | LAST_VALUE | LEAD | LOGIN | M | MARK | MATCHED | MAX | MCS | MI | MICROSECOND | MILLISECOND | MIN
    | MINUTE | MM | MODIFY | MODIFY_SQUARE_BRACKET | MONTH | MS | N | NANOSECOND | NATIVE_COMPILATION | NEXT
    | NO | NOLOCK | NOWAIT | NS | NTILE | NULLIF | NVARCHAR | OBJECT | OFFSET | ONLY | OUT | OUTPUT | OWNER
    | PAGLOCK | PARTITION | PERIOD | PERSISTED | PRECISION | PRIOR | Q | QQ | QUARTER | QUERY
    | QUERY_SQUARE_BRACKET | RANGE | RANK | READ | READCOMMITTED | READONLY | READPAST | READUNCOMMITTED
    | RECOMPILE | RELATIVE | RENAME | REPEATABLEREAD | REPLACE | RETURNS | ROW | ROWGUIDCOL | ROWLOCK | ROWS
    | ROW_NUMBER | S | SCHEMA | SCHEMABINDING | SECOND | SELF | SERIALIZABLE | SHRINKDATABASE | SHRINKLOG
    | SOURCE | SPARSE | SS | STDEV | STDEVP | STRING_AGG | SUM | SYSTEM_TIME | TABLOCK | TABLOCKX | TARGET
    | TEXTIMAGE_ON | THROW | TIES | TIME | TRY | TRY_CAST | TRY_CONVERT | UPDLOCK | USING | VALUE
    | VALUE_SQUARE_BRACKET | VAR | VARBINARY_KEYWORD | VARCHAR | VARP | VIEW_METADATA | WEEK | WEEKDAY
    | WITHIN | WK | WORK | WW | XLOCK | XML | Y | YEAR | YY | YYYY | ZONE
    ;
