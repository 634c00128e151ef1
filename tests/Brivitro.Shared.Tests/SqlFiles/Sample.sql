-- Filename: Sample.sql
SELECT 1;
