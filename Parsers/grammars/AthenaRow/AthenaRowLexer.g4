/*
 * Tokens of an Athena (Presto/Trino) column type text such as
 * "row(id bigint, tags array(varchar), pos row(x double, y double))".
 * Written for the Parsers assembly; keywords are case-insensitive.
 */
lexer grammar AthenaRowLexer;

options { caseInsensitive = true; }

ROW: 'ROW';
ARRAY: 'ARRAY';
MAP: 'MAP';
LR_BRACKET: '(';
RR_BRACKET: ')';
LT: '<';
GT: '>';
COMMA: ',';
COLON: ':';
INT: [0-9]+;
ID: [A-Z_] [A-Z_0-9$]* | '"' ( '""' | ~'"' )+ '"' | '`' ( '``' | ~'`' )+ '`';
WS: [ \t\r\n]+ -> skip;
