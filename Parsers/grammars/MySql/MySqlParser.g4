/*
 * MySQL grammar for the Parsers assembly (written for this project).
 * It models the statements the MySQL interpreter reads; statements it does not model are kept
 * as their generic rule (create, alter, drop, other) up to the next semicolon.
 */
parser grammar MySqlParser;

options { tokenVocab = MySqlLexer; }

root
    : sqlStatements? EOF
    ;

// Statements are separated by ';' (the last one may go without)
sqlStatements
    : (sqlStatement SEMI | emptyStatement_)* sqlStatement?
    ;

sqlStatement
    : ddlStatement
    | dmlStatement
    | transactionStatement
    | replicationStatement
    | preparedStatement
    | compoundStatement
    | administrationStatement
    | utilityStatement
    | delimiterStatement
    ;

emptyStatement_
    : SEMI
    ;

delimiterStatement
    : DELIMITER ~SEMI*?
    ;

ddlStatement
    : createDatabase
    | createTable
    | createView
    | createFunction
    | createProcedure
    | alterDatabase
    | alterTable
    | alterView
    | dropDatabase
    | dropTable
    | dropView
    | dropFunction
    | dropProcedure
    | renameTable
    | truncateTable
    | create
    | alter
    | drop
    ;

dmlStatement
    : selectStatement
    | insertStatement
    | updateStatement
    | deleteStatement
    | callStatement
    | doStatement
    ;

transactionStatement
    : startTransaction
    | commitWork
    | rollbackStatement
    | rollbackWork
    | savepointStatement
    | lockTables
    | unlockTables
    ;

replicationStatement
    : (STOP | RESET | PURGE | CHANGE) ~SEMI*
    ;

preparedStatement
    : prepareStatement
    | executeStatement
    | deallocatePrepare
    ;

compoundStatement
    : blockStatement
    | caseStatement
    | ifStatement
    | leaveStatement
    | loopStatement
    | repeatStatement
    | whileStatement
    | iterateStatement
    | returnStatement
    | cursorStatement
    ;

administrationStatement
    : setStatement
    | showStatement
    ;

utilityStatement
    : useStatement
    | signalStatement
    | diagnosticsStatement
    | explainStatement
    ;

// DDL

createDatabase
    : CREATE (DATABASE | SCHEMA) (IF NOT EXISTS)? uid ~SEMI*
    ;

createTable
    : CREATE TEMPORARY? TABLE (IF NOT EXISTS)? tableName (copyCreateTable | queryCreateTable | columnCreateTable)
    ;

// CREATE TABLE name LIKE other: tableName is the table copied from
copyCreateTable
    : LIKE tableName
    | LR_BRACKET LIKE tableName RR_BRACKET
    ;

queryCreateTable
    : createDefinitions? tableOption* (IGNORE | REPLACE)? AS? selectStatement
    ;

columnCreateTable
    : createDefinitions tableOption*
    ;

tableOption
    : ~(SEMI | AS | SELECT | LR_BRACKET | WITH | IGNORE | REPLACE)
    ;

createDefinitions
    : LR_BRACKET createDefinition (COMMA createDefinition)* RR_BRACKET
    ;

createDefinition
    : fullColumnName columnDefinition
    | tableConstraint
    | indexDefinition
    ;

columnDefinition
    : dataType columnConstraint*
    ;

columnConstraint
    : nullNotnull
    | DEFAULT defaultValue
    | AUTO_INCREMENT
    | ON UPDATE expressionAtom
    | PRIMARY? KEY
    | UNIQUE KEY?
    | COMMENT STRING_LITERAL
    | COLLATE uid
    | (CHARACTER SET | CHARSET) uid
    | referenceDefinition
    | (CONSTRAINT uid?)? CHECK LR_BRACKET expression RR_BRACKET
    | (GENERATED ALWAYS)? AS LR_BRACKET expression RR_BRACKET (VIRTUAL | STORED)?
    ;

nullNotnull
    : NOT? NULL
    ;

defaultValue
    : NULL
    | MINUS? constant
    | LR_BRACKET expression RR_BRACKET
    | functionCall
    | currentTimestamp
    ;

currentTimestamp
    : (CURRENT_TIMESTAMP | NOW) (LR_BRACKET DECIMAL_LITERAL? RR_BRACKET)?
    ;

tableConstraint
    : (CONSTRAINT name = uid?)? PRIMARY KEY primary_key_name = uid? indexColumnNames
    | (CONSTRAINT name = uid?)? UNIQUE (INDEX | KEY)? uid? indexColumnNames
    | (CONSTRAINT name = uid?)? FOREIGN KEY foreign_key_name = uid? indexColumnNames referenceDefinition
    | (CONSTRAINT name = uid?)? CHECK LR_BRACKET expression RR_BRACKET
    ;

indexDefinition
    : (FULLTEXT | SPATIAL)? (INDEX | KEY) uid? indexColumnNames
    ;

referenceDefinition
    : REFERENCES tableName indexColumnNames? referenceAction*
    ;

referenceAction
    : ON (DELETE | UPDATE) (RESTRICT | CASCADE | SET NULL | NO ACTION | SET DEFAULT)
    | MATCH (FULL | ID)
    ;

indexColumnNames
    : LR_BRACKET indexColumnName (COMMA indexColumnName)* RR_BRACKET
    ;

indexColumnName
    : (uid | STRING_LITERAL) (LR_BRACKET DECIMAL_LITERAL RR_BRACKET)? (ASC | DESC)?
    ;

createView
    : CREATE (OR REPLACE)? (ALGORITHM EQUAL_SYMBOL ID)? ownerStatement? (SQL SECURITY (DEFINER | INVOKER))?
      VIEW name_declaration (LR_BRACKET declaredNames = uidList RR_BRACKET)? AS
      (LR_BRACKET withStatement? selectStatement RR_BRACKET | withStatement? selectStatement)
      (WITH (CASCADED | LOCAL)? CHECK OPTION)?
    ;

alterView
    : ALTER (ALGORITHM EQUAL_SYMBOL ID)? ownerStatement? (SQL SECURITY (DEFINER | INVOKER))?
      VIEW name_declaration (LR_BRACKET declaredNames = uidList RR_BRACKET)? AS selectStatement
      (WITH (CASCADED | LOCAL)? CHECK OPTION)?
    ;

ownerStatement
    : DEFINER EQUAL_SYMBOL (userName | CURRENT_USER (LR_BRACKET RR_BRACKET)?)
    ;

userName
    : (uid | STRING_LITERAL) (LOCAL_ID)?
    | LOCAL_ID
    ;

name_declaration
    : schema = uid DOT dot_name = uid
    | name = uid
    ;

createFunction
    : CREATE ownerStatement? AGGREGATE? FUNCTION (IF NOT EXISTS)? fullId
      LR_BRACKET (functionParameter (COMMA functionParameter)*)? RR_BRACKET
      RETURNS dataType routineOption* sqlStatement
    ;

createProcedure
    : CREATE ownerStatement? PROCEDURE (IF NOT EXISTS)? fullId
      LR_BRACKET (procedureParameter (COMMA procedureParameter)*)? RR_BRACKET
      routineOption* sqlStatement
    ;

functionParameter
    : uid dataType
    ;

procedureParameter
    : direction = (IN | OUT | INOUT)? uid dataType
    ;

routineOption
    : COMMENT STRING_LITERAL
    | LANGUAGE SQL
    | NOT? DETERMINISTIC
    | (CONTAINS SQL | NO SQL | READS SQL DATA | MODIFIES SQL DATA)
    | SQL SECURITY (DEFINER | INVOKER)
    ;

alterDatabase
    : ALTER (DATABASE | SCHEMA) ~SEMI*
    ;

alterTable
    : ALTER IGNORE? TABLE tableName alterSpecification (COMMA alterSpecification)*
    ;

alterSpecification
    : ADD (CONSTRAINT name = uid?)? PRIMARY KEY uid? indexColumnNames                              # alterByAddPrimaryKey
    | ADD (CONSTRAINT name = uid?)? FOREIGN KEY uid? indexColumnNames referenceDefinition          # alterByAddForeignKey
    | ADD (CONSTRAINT name = uid?)? UNIQUE (INDEX | KEY)? uid? indexColumnNames                     # alterByAddUniqueKey
    | ~(COMMA | SEMI)+                                                                             # alterByOther
    ;

dropDatabase
    : DROP (DATABASE | SCHEMA) (IF EXISTS)? uid
    ;

dropTable
    : DROP TEMPORARY? TABLE (IF EXISTS)? tableName (COMMA tableName)* (RESTRICT | CASCADE)?
    ;

dropView
    : DROP VIEW (IF EXISTS)? fullId (COMMA fullId)* (RESTRICT | CASCADE)?
    ;

dropFunction
    : DROP FUNCTION (IF EXISTS)? fullId
    ;

dropProcedure
    : DROP PROCEDURE (IF EXISTS)? fullId
    ;

renameTable
    : RENAME TABLE tableName TO tableName (COMMA tableName TO tableName)*
    ;

truncateTable
    : TRUNCATE TABLE? tableName
    ;

create
    : CREATE ~SEMI*
    ;

alter
    : ALTER ~SEMI*
    ;

drop
    : DROP ~SEMI*
    ;

// DML

selectStatement
    : withStatement? queryExpression orderByClause? limitClause? lockClause?
    ;

withStatement
    : WITH RECURSIVE? commonTableExpressions
    ;

commonTableExpressions
    : commonTableExpression (COMMA commonTableExpression)*
    ;

commonTableExpression
    : cteName = uid (LR_BRACKET declaredNames = uidList RR_BRACKET)? AS LR_BRACKET dmlStatement RR_BRACKET
    ;

queryExpression
    : LR_BRACKET queryExpression RR_BRACKET unionStatement*
    | querySpecification unionStatement*
    ;

unionStatement
    : UNION unionType? (querySpecification | queryExpression)
    ;

unionType
    : ALL
    | DISTINCT
    ;

querySpecification
    : SELECT selectSpec* selectElements selectIntoExpression? fromClause? whereClause? groupByClause? havingClause?
      windowClause? orderByClause? limitClause?
    | LR_BRACKET querySpecification RR_BRACKET
    ;

selectSpec
    : ALL | DISTINCT | DISTINCTROW | STRAIGHT_JOIN | SQL_CALC_FOUND_ROWS | SQL_NO_CACHE | HIGH_PRIORITY
    ;

selectElements
    : selectElement (COMMA selectElement)*
    ;

selectElement
    : star_element
    | fullColumnName (AS? alias = uid)?
    | functionCall (AS? alias = uid)?
    | (LOCAL_ID VAR_ASSIGN)? expression (AS? alias = uid)?
    ;

star_element
    : (schema = fullId DOT)? STAR
    ;

selectIntoExpression
    : INTO assignmentField (COMMA assignmentField)*
    ;

assignmentField
    : uid
    | LOCAL_ID
    ;

fromClause
    : FROM tableSources
    ;

whereClause
    : WHERE expression
    ;

groupByClause
    : GROUP BY expression (COMMA expression)* (WITH ROLLUP)?
    ;

havingClause
    : HAVING expression
    ;

windowClause
    : WINDOW uid AS LR_BRACKET windowSpec RR_BRACKET (COMMA uid AS LR_BRACKET windowSpec RR_BRACKET)*
    ;

orderByClause
    : ORDER BY orderByExpression (COMMA orderByExpression)*
    ;

orderByExpression
    : expression (ASC | DESC)?
    ;

limitClause
    : LIMIT expressionAtom ((COMMA | OFFSET) expressionAtom)?
    ;

lockClause
    : FOR UPDATE
    | LOCK IN SHARE MODE
    ;

tableSources
    : tableSource (COMMA tableSource)*
    ;

tableSource
    : tableSourceItem joinPart*
    ;

tableSourceItem
    : atomTableItem
    | subqueryTableItem
    | LR_BRACKET tableSources RR_BRACKET
    ;

atomTableItem
    : tableName (AS? alias = uid)?
    ;

subqueryTableItem
    : LATERAL? LR_BRACKET selectStatement RR_BRACKET AS? alias = uid
    ;

joinPart
    : joinType? JOIN tableSourceItem (ON expression | USING LR_BRACKET uidList RR_BRACKET)?
    | straight = STRAIGHT_JOIN tableSourceItem (ON expression)?
    | NATURAL ((LEFT | RIGHT) OUTER?)? JOIN tableSourceItem
    ;

joinType
    : INNER
    | CROSS
    | (LEFT | RIGHT) OUTER?
    ;

insertStatement
    : (INSERT | REPLACE) (LOW_PRIORITY | DELAYED | HIGH_PRIORITY)? IGNORE? INTO? tableName
      (LR_BRACKET columns = fullColumnNameList? RR_BRACKET)?
      insertStatementValue
      (AS row_alias = uid (LR_BRACKET col_alias += uid (COMMA col_alias += uid)* RR_BRACKET)?)?
      on_duplicated_update?
    | (INSERT | REPLACE) IGNORE? INTO? tableName SET updatedElement (COMMA updatedElement)* on_duplicated_update?
    ;

on_duplicated_update
    : ON DUPLICATE KEY UPDATE updatedElement (COMMA updatedElement)*
    ;

fullColumnNameList
    : fullColumnName (COMMA fullColumnName)*
    ;

insertStatementValue
    : selectStatement
    | valuesStatement
    ;

valuesStatement
    : (VALUES | VALUE) expressionsWithDefaults (COMMA expressionsWithDefaults)*
    ;

expressionsWithDefaults
    : ROW? LR_BRACKET (expressionOrDefault (COMMA expressionOrDefault)*)? RR_BRACKET
    ;

expressionOrDefault
    : expression
    | DEFAULT
    ;

updateStatement
    : withStatement? UPDATE LOW_PRIORITY? IGNORE? tableName (AS? uid)? SET updatedElement (COMMA updatedElement)*
      whereClause? orderByClause? limitClause?
    | withStatement? UPDATE LOW_PRIORITY? IGNORE? tableSources SET updatedElement (COMMA updatedElement)* whereClause?
    ;

updatedElement
    : fullColumnName EQUAL_SYMBOL (expression | DEFAULT)
    ;

deleteStatement
    : withStatement? DELETE LOW_PRIORITY? QUICK? IGNORE? ~SEMI*
    ;

callStatement
    : CALL fullId (LR_BRACKET (expressions)? RR_BRACKET)?
    ;

doStatement
    : DO expressions
    ;

// Transactions, prepared statements, utility

startTransaction
    : START TRANSACTION ~SEMI*
    | BEGIN WORK?
    ;

commitWork
    : COMMIT WORK? ~SEMI*
    ;

rollbackWork
    : ROLLBACK WORK? (AND NO? CHAIN)? (NO? RELEASE)?
    ;

rollbackStatement
    : ROLLBACK WORK? TO SAVEPOINT? uid
    ;

savepointStatement
    : SAVEPOINT uid
    ;

lockTables
    : LOCK (TABLE | TABLES) ~SEMI*
    ;

unlockTables
    : UNLOCK TABLES
    ;

prepareStatement
    : PREPARE uid FROM (STRING_LITERAL | LOCAL_ID)
    ;

executeStatement
    : EXECUTE uid (USING userVariables)?
    ;

userVariables
    : LOCAL_ID (COMMA LOCAL_ID)*
    ;

deallocatePrepare
    : (DEALLOCATE | DROP) PREPARE uid
    ;

setStatement
    : SET ~SEMI*
    ;

showStatement
    : SHOW ~SEMI*
    ;

useStatement
    : USE uid
    ;

signalStatement
    : (SIGNAL | RESIGNAL) ~SEMI*
    ;

diagnosticsStatement
    : GET (CURRENT | STACKED)? DIAGNOSTICS ~SEMI*
    ;

explainStatement
    : (EXPLAIN | DESCRIBE) ~SEMI*
    ;

// Compound statements (routine bodies)

blockStatement
    : (uid COLON_SYMB)? BEGIN
      (declareVariable SEMI)* (declareCondition SEMI)* (declareCursor SEMI)* (declareHandler SEMI)*
      (sqlStatement SEMI? | emptyStatement_)*
      END uid?
    ;

declareVariable
    : DECLARE uidList dataType (DEFAULT expression)?
    ;

declareCondition
    : DECLARE uid CONDITION FOR (DECIMAL_LITERAL | SQLSTATE VALUE? STRING_LITERAL)
    ;

declareCursor
    : DECLARE uid CURSOR FOR selectStatement
    ;

declareHandler
    : DECLARE (CONTINUE | EXIT | UNDO) HANDLER FOR ~(SEMI)+? (sqlStatement | SEMI)
    ;

caseStatement
    : CASE (uid | expression)? caseAlternative+ (ELSE (sqlStatement SEMI)+)? END CASE
    ;

caseAlternative
    : WHEN (constant | expression) THEN (sqlStatement SEMI)+
    ;

ifStatement
    : IF expression THEN ifAlternative+ elifAlternative* elseAlternative? END IF
    ;

ifAlternative
    : sqlStatement SEMI
    ;

elifAlternative
    : ELSEIF expression THEN (sqlStatement SEMI)+
    ;

elseAlternative
    : ELSE (sqlStatement SEMI)+
    ;

iterateStatement
    : ITERATE uid
    ;

leaveStatement
    : LEAVE uid
    ;

loopStatement
    : (uid COLON_SYMB)? LOOP (sqlStatement SEMI)+ END LOOP uid?
    ;

repeatStatement
    : (uid COLON_SYMB)? REPEAT (sqlStatement SEMI)+ UNTIL expression END REPEAT uid?
    ;

whileStatement
    : (uid COLON_SYMB)? WHILE expression DO (sqlStatement SEMI)+ END WHILE uid?
    ;

returnStatement
    : RETURN expression
    ;

cursorStatement
    : CLOSE uid                                   # closeCursor
    | FETCH (NEXT? FROM)? uid INTO uidList        # fetchCursor
    | OPEN uid                                    # openCursor
    ;

// Names

fullId
    : uid DOT name = uid
    | uid
    ;

tableName
    : schema = uid DOT dot_table = uid
    | table = uid
    ;

fullColumnName
    : uid DOT dot_schema = uid DOT dot_column = uid
    | schema = uid DOT column = uid
    | column = uid
    ;

uidList
    : uid (COMMA uid)*
    ;

uid
    : simpleId
    | REVERSE_QUOTE_ID
    | constant
    ;

simpleId
    : ID
    | dataTypeBase
    | keywordsCanBeId
    | functionNameBase
    ;

dataTypeBase
    : DATE | TIME | TIMESTAMP | DATETIME | YEAR | ENUM | TEXT
    ;

// Data types

dataType
    : typeName = (CHAR | CHARACTER | VARCHAR | TEXT | MEDIUMTEXT | LONGTEXT | TINYTEXT | NCHAR | NVARCHAR)
      lengthOneDimension? BINARY? ((CHARACTER SET | CHARSET) uid)? (COLLATE uid)?
    | typeName = (TINYINT | SMALLINT | MEDIUMINT | INT | INTEGER | BIGINT | BIT) lengthOneDimension? (SIGNED | UNSIGNED)? ZEROFILL?
    | typeName = (REAL | DOUBLE | FLOAT | DECIMAL | DEC | NUMERIC) (lengthTwoDimension | lengthTwoOptionalDimension)? (SIGNED | UNSIGNED)? ZEROFILL?
    | typeName = (DATE | TIME | TIMESTAMP | DATETIME | YEAR) lengthOneDimension?
    | typeName = (BINARY | VARBINARY | BLOB | TINYBLOB | MEDIUMBLOB | LONGBLOB) lengthOneDimension?
    | typeName = (ENUM | SET) LR_BRACKET STRING_LITERAL (COMMA STRING_LITERAL)* RR_BRACKET ((CHARACTER SET | CHARSET) uid)? (COLLATE uid)?
    | typeName = (BOOL | BOOLEAN | JSON | GEOMETRY | POINT)
    | typeName = ID lengthOneDimension?
    ;

convertedDataType
    : (BINARY | NCHAR) lengthOneDimension?
    | CHAR lengthOneDimension? ((CHARACTER SET | CHARSET) uid)?
    | (DATE | DATETIME | TIME | JSON)
    | (DECIMAL | DEC) lengthTwoOptionalDimension?
    | (SIGNED | UNSIGNED) (INTEGER | INT)?
    ;

lengthOneDimension
    : LR_BRACKET decimalLiteral RR_BRACKET
    ;

lengthTwoDimension
    : LR_BRACKET decimalLiteral COMMA decimalLiteral RR_BRACKET
    ;

lengthTwoOptionalDimension
    : LR_BRACKET decimalLiteral (COMMA decimalLiteral)? RR_BRACKET
    ;

// Expressions

expressions
    : expression (COMMA expression)*
    ;

expression
    : (NOT | EXCLAMATION_SYMBOL) not_expr = expression
    | expression logicalOperator expression
    | predicate IS NOT? (TRUE | FALSE | UNKNOWN | NULL)
    | predicate
    ;

logicalOperator
    : AND | AND_SYMBOL | XOR | OR | OR_SYMBOL
    ;

predicate
    : predicate NOT? IN LR_BRACKET (selectStatement) RR_BRACKET                            # selectUsed
    | predicate NOT? IN LR_BRACKET expressions RR_BRACKET                                  # singlePredUsed
    | predicate IS NOT? NULL                                                               # multiPredUsed
    | predicate comparisonOperator (ALL | ANY | SOME) LR_BRACKET selectStatement RR_BRACKET # selectUsed
    | predicate comparisonOperator predicate                                               # multiPredUsed
    | predicate NOT? BETWEEN predicate AND predicate                                       # multiPredUsed
    | predicate NOT? LIKE predicate (ESCAPE STRING_LITERAL)?                               # multiPredUsed
    | predicate NOT? (REGEXP | RLIKE) predicate                                            # multiPredUsed
    | expressionAtom (mathOperator expressionAtom)*                                        # exprAtom
    ;

comparisonOperator
    : EQUAL_SYMBOL | GREATER_SYMBOL | LESS_SYMBOL | LESS_EQ | GREATER_EQ | NOT_EQ | NULL_SAFE_EQ
    ;

mathOperator
    : STAR | DIVIDE | MODULE | DIV | MOD | PLUS | MINUS | OR_SYMBOL | BIT_OR_OP | BIT_AND_OP | BIT_XOR_OP
    | SHIFT_LEFT | SHIFT_RIGHT | ARROW
    ;

expressionAtom
    : datetime_expr
    | fullTextSearch
    | functionCall
    | fullColumnName
    | mysqlVariable
    | (MINUS | PLUS | BIT_NOT_OP | BINARY) expressionAtom
    | expressionAtom COLLATE uid
    | LR_BRACKET expressions RR_BRACKET
    | ROW LR_BRACKET expressions RR_BRACKET
    | EXISTS? LR_BRACKET selectStatement RR_BRACKET
    ;

datetime_expr
    : INTERVAL (STRING_LITERAL | expressionAtom)
      type = (YEAR | QUARTER | MONTH | WEEK | DAY | HOUR | MINUTE | SECOND | MICROSECOND)
    ;

intervalType
    : YEAR | QUARTER | MONTH | WEEK | DAY | HOUR | MINUTE | SECOND | MICROSECOND
    ;

fullTextSearch
    : MATCH LR_BRACKET fullColumnName (COMMA fullColumnName)* RR_BRACKET AGAINST LR_BRACKET expression ~RR_BRACKET* RR_BRACKET
    ;

mysqlVariable
    : LOCAL_ID
    | GLOBAL_ID
    ;

constant
    : STRING_LITERAL+
    | decimalLiteral
    | REAL_LITERAL
    | HEXADECIMAL_LITERAL
    | TRUE
    | FALSE
    | NULL
    ;

decimalLiteral
    : DECIMAL_LITERAL
    ;

stringLiteral
    : STRING_LITERAL+
    ;

functionCall
    : specificFunction                                                  # specific
    | aggregateWindowedFunction                                         # aggregate
    | nonAggregateWindowedFunction                                      # non_aggregate
    | (scalarFunctionName | name_declaration) LR_BRACKET funcArgs? RR_BRACKET # name_declared
    | passwordFunctionClause                                            # password_function
    | caseFunction                                                      # case
    ;

specificFunction
    : (CURRENT_DATE | CURRENT_TIME | CURRENT_TIMESTAMP | CURRENT_USER | LOCALTIME) (LR_BRACKET RR_BRACKET)?
    | CONVERT LR_BRACKET expression COMMA convertedDataType RR_BRACKET
    | CONVERT LR_BRACKET expression USING uid RR_BRACKET
    | CAST LR_BRACKET expression AS convertedDataType RR_BRACKET
    | VALUES LR_BRACKET fullColumnName RR_BRACKET
    | TRIM LR_BRACKET (BOTH | LEADING | TRAILING)? expression? FROM expression RR_BRACKET
    | SUBSTRING LR_BRACKET expression (FROM | COMMA) (decimalLiteral | expression) ((FOR | COMMA) (decimalLiteral | expression))? RR_BRACKET
    | POSITION LR_BRACKET (stringLiteral | expression) IN (stringLiteral | expression) RR_BRACKET
    | EXTRACT LR_BRACKET intervalType FROM expression RR_BRACKET
    | (DATE_ADD | DATE_SUB | ADDDATE | SUBDATE) LR_BRACKET expression COMMA datetime_expr RR_BRACKET
    | GROUP_CONCAT LR_BRACKET DISTINCT? funcArgs orderByClause? (SEPARATOR stringLiteral)? RR_BRACKET
    ;

aggregateWindowedFunction
    : (AVG | MAX | MIN | SUM) LR_BRACKET (ALL | DISTINCT)? funcArgs RR_BRACKET overClause?
    | COUNT LR_BRACKET star_element RR_BRACKET overClause?
    | COUNT LR_BRACKET (ALL | DISTINCT)? funcArgs RR_BRACKET overClause?
    | (BIT_AND | BIT_OR | BIT_XOR) LR_BRACKET funcArgs RR_BRACKET overClause?
    ;

nonAggregateWindowedFunction
    : (LAG | LEAD) LR_BRACKET expression (COMMA decimalLiteral)? (COMMA decimalLiteral)? RR_BRACKET overClause
    | (FIRST_VALUE | LAST_VALUE) LR_BRACKET expression RR_BRACKET overClause
    | (ROW_NUMBER | RANK | DENSE_RANK) LR_BRACKET RR_BRACKET overClause
    | NTILE LR_BRACKET decimalLiteral RR_BRACKET overClause
    ;

overClause
    : OVER (LR_BRACKET windowSpec RR_BRACKET | uid)
    ;

windowSpec
    : uid? (PARTITION BY expression (COMMA expression)*)? orderByClause? frameClause?
    ;

frameClause
    : (ROWS | RANGE) ~RR_BRACKET+
    ;

passwordFunctionClause
    : PASSWORD LR_BRACKET funcArg RR_BRACKET
    ;

caseFunction
    : CASE expression? caseFuncAlternative+ (ELSE elseArg = funcArg)? END
    ;

caseFuncAlternative
    : WHEN condition = funcArg THEN consequent = funcArg
    ;

funcArgs
    : funcArg (COMMA funcArg)*
    ;

funcArg
    : dateOrTime
    | fullColumnName
    | functionCall
    | expression
    ;

dateOrTime
    : intervalType
    ;

scalarFunctionName
    : functionNameBase
    | IF | REPLACE | LEFT | RIGHT | INSERT | MOD | CHAR | DATABASE | SCHEMA | YEAR | MONTH | DAY | HOUR
    | MINUTE | SECOND | WEEK | QUARTER | DATE | TIME | TIMESTAMP | NOW
    ;

functionNameBase
    : ABS | COALESCE | CONCAT | IFNULL | NULLIF | LENGTH | LOWER | UPPER | ROUND
    ;

keywordsCanBeId
    : ACTION | AFTER | ALGORITHM | AVG | BEGIN | BOOL | BOOLEAN | CASCADED | CHAIN | CHANGE | CHARSET | COMMENT
    | COMMIT | CONDITION | CONTAINS | COUNT | CURRENT | DATA | DEFINER | DELAYED | DETERMINISTIC | DIAGNOSTICS
    | DUPLICATE | ENGINE | FIRST | FOLLOWING | FULL | GEOMETRY | HANDLER | INVOKER | JSON | LANGUAGE | LAST
    | LOCAL | MAX | MIN | MODE | NEXT | NO | OFFSET | OPEN | OPTION | PASSWORD | POINT | PRECEDING | QUICK
    | RANK | REPAIR | RESET | ROLLUP | ROW | ROWS | SAVEPOINT | SECURITY | SHARE | SIGNED | STACKED | STOP
    | STORED | SUM | TABLES | TEMPORARY | TRANSACTION | UNBOUNDED | UNKNOWN | UNTIL | USER | VALUE | VIRTUAL
    | WORK | ALWAYS | PURGE | SPATIAL | CLOSE | ESCAPE | GENERATED | LATERAL | QUARTER | WEEK | DAY | HOUR
    | MINUTE | SECOND | MONTH | MICROSECOND | NAME | STATUS | TYPE
    ;
