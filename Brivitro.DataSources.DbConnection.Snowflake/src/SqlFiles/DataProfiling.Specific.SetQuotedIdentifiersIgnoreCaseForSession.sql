-- Quoted identifiers keep their case, so the exact names the commands quote resolve.
ALTER SESSION SET QUOTED_IDENTIFIERS_IGNORE_CASE = FALSE
