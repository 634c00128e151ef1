/*
 * Athena (Presto/Trino) column type text for the Parsers assembly (written for this project):
 * a simple type, or a row/array/map type whose fields are parsed as parameters.
 */
parser grammar AthenaRowParser;

options { tokenVocab = AthenaRowLexer; }

start
    : data_type EOF
    ;

data_type
    : ROW (LR_BRACKET type_set RR_BRACKET | LT type_set GT)
    | ARRAY (LR_BRACKET data_type RR_BRACKET | LT data_type GT)
    | MAP (LR_BRACKET data_type COMMA data_type RR_BRACKET | LT data_type COMMA data_type GT)
    | simple_type
    ;

type_set
    : param (COMMA param)*
    ;

param
    : ID+ COLON? data_type
    ;

simple_type
    : ID (LR_BRACKET INT (COMMA INT)? RR_BRACKET)?
    ;
