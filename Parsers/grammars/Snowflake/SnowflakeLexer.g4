/*
 * Snowflake SQL tokens for the Parsers assembly (written for this project).
 * Keywords are case-insensitive; identifiers may be quoted with double quotes.
 */
lexer grammar SnowflakeLexer;

options { caseInsensitive = true; }

ALL: 'ALL';
ALTER: 'ALTER';
AND: 'AND';
ANY: 'ANY';
AS: 'AS';
ASC: 'ASC';
BETWEEN: 'BETWEEN';
BY: 'BY';
CALL: 'CALL';
CASE: 'CASE';
CAST: 'CAST';
COMMENT: 'COMMENT';
COPY: 'COPY';
CREATE: 'CREATE';
CROSS: 'CROSS';
CURRENT: 'CURRENT';
DELETE: 'DELETE';
DESC: 'DESC';
DISTINCT: 'DISTINCT';
DROP: 'DROP';
ELSE: 'ELSE';
END: 'END';
EXCEPT: 'EXCEPT';
EXISTS: 'EXISTS';
FALSE: 'FALSE';
FIRST: 'FIRST';
FOLLOWING: 'FOLLOWING';
FROM: 'FROM';
FULL: 'FULL';
FUNCTION: 'FUNCTION';
GROUP: 'GROUP';
HAVING: 'HAVING';
IF: 'IF';
ILIKE: 'ILIKE';
IN: 'IN';
INNER: 'INNER';
INSERT: 'INSERT';
INTERSECT: 'INTERSECT';
INTO: 'INTO';
IS: 'IS';
JOIN: 'JOIN';
LANGUAGE: 'LANGUAGE';
LAST: 'LAST';
LATERAL: 'LATERAL';
LEFT: 'LEFT';
LIKE: 'LIKE';
LIMIT: 'LIMIT';
MATERIALIZED: 'MATERIALIZED';
MERGE: 'MERGE';
MINUS_: 'MINUS';
NATURAL: 'NATURAL';
NEXTVAL: 'NEXTVAL';
NOT: 'NOT';
NULL_: 'NULL';
NULLS: 'NULLS';
OFFSET: 'OFFSET';
ON: 'ON';
OR: 'OR';
ORDER: 'ORDER';
OUTER: 'OUTER';
OVER: 'OVER';
PARTITION: 'PARTITION';
PRECEDING: 'PRECEDING';
PROCEDURE: 'PROCEDURE';
QUALIFY: 'QUALIFY';
RANGE: 'RANGE';
RECURSIVE: 'RECURSIVE';
REPLACE: 'REPLACE';
RETURNS: 'RETURNS';
RIGHT: 'RIGHT';
RLIKE: 'RLIKE';
ROW: 'ROW';
ROWS: 'ROWS';
SECURE: 'SECURE';
SELECT: 'SELECT';
SET: 'SET';
TABLE: 'TABLE';
THEN: 'THEN';
TOP: 'TOP';
TRUE: 'TRUE';
UNBOUNDED: 'UNBOUNDED';
UNION: 'UNION';
UPDATE: 'UPDATE';
USING: 'USING';
VALUES: 'VALUES';
VIEW: 'VIEW';
WHEN: 'WHEN';
WHERE: 'WHERE';
WITH: 'WITH';
WITHIN: 'WITHIN';

// Built-in function names the interpreter marks as functions when they stand alone as a column
AVG: 'AVG';
COUNT: 'COUNT';
CURRENT_DATE: 'CURRENT_DATE';
CURRENT_TIME: 'CURRENT_TIME';
CURRENT_TIMESTAMP: 'CURRENT_TIMESTAMP';
CURRENT_USER: 'CURRENT_USER';
MAX: 'MAX';
MIN: 'MIN';
SUM: 'SUM';
SYSDATE: 'SYSDATE';

// Date and time parts (DATEADD, DATEDIFF, DATE_TRUNC, EXTRACT ...)
YEAR: 'YEAR';
QUARTER: 'QUARTER';
MONTH: 'MONTH';
WEEK: 'WEEK';
DAY: 'DAY';
HOUR: 'HOUR';
MINUTE: 'MINUTE';
SECOND: 'SECOND';

DOUBLE_QUOTE_ID: '"' ( '""' | ~'"' )* '"';
ID: [A-Z_] [A-Z0-9_$]*;
VARIABLE: '$' [A-Z_0-9]+;

STRING: '\'' ( '\\' . | '\'\'' | ~['\\] )* '\'';
DOLLAR_STRING: '$$' .*? '$$';
DECIMAL: [0-9]+;
REAL: ( [0-9]+ '.' [0-9]* | '.' [0-9]+ ) ( 'E' [+-]? [0-9]+ )?;
FLOAT: [0-9]+ 'E' [+-]? [0-9]+;

ARROW: '=>';
EQ: '=';
NE: '!=' | '<>';
LE: '<=';
GE: '>=';
LT: '<';
GT: '>';
PIPE_PIPE: '||';
COLON_COLON: '::';
COLON: ':';
DOT: '.';
COMMA: ',';
SEMI: ';';
LR_BRACKET: '(';
RR_BRACKET: ')';
LSB: '[';
RSB: ']';
STAR: '*';
DIVIDE: '/';
MODULE: '%';
PLUS: '+';
MINUS: '-';

SQL_COMMENT: '/*' .*? '*/' -> channel(HIDDEN);
LINE_COMMENT: ( '--' | '//' ) ~[\r\n]* -> channel(HIDDEN);
SPACE: [ \t\r\n]+ -> channel(HIDDEN);

// Anything else is kept as a token so that statements the grammar does not model can be skipped
OTHER_CHAR: .;
