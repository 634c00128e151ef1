/*
 * Builds the Oracle SQL text for importing PeopleSoft metadata on top of the Oracle query set.
 * Each count, object and column method first yields the base Oracle queries, then adds its own
 * queries over PSRECDEFN and related PeopleSoft tables. Records are split by RECTYPE: 0 is
 * reported as a table, 1 as a view and 6 as a SQL query (script). Every added query limits
 * OBJECTOWNERID to the owner list that GetOwnerNamesForCondition builds from
 * SynchronizeParameters.Param5. Object and column queries also append the filter text for their
 * object type.
 */
using Brivitro.Import.Helpers.Oracle;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums; 
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeOraclePeopleSoftQueryCommands : SynchronizeOracleQueryCommands
    {
        /// <summary>
        /// Matched against a column custom field's ExtendedPropertyForQueries in
        /// GetEpSelectForColumns. The comparison uses Equals, so it is case-sensitive.
        /// </summary>
        private const string FORMAT = "Format";
        private const string IMG_FORMAT = "Image Format";

        public SynchronizeOraclePeopleSoftQueryCommands(ISynchronizeParameters synchronizeParameters, PrivilegesHelper privilegesHelper) : 
            base(synchronizeParameters, privilegesHelper)
        {

        }

        public override List<ImportQuery> CountObjectsQuery()
        {
            // The base counts come first; script counts are appended to the list the base returns,
            // each wrapped as an SQLQuery import.
            var countQueries = base.CountObjectsQuery();

            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.SQLQuery))
            {
                CountScriptQuery().ForEach(x => countQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.SQLQuery, x)));
            }

            return countQueries;
        }

        public override List<ImportQuery> GetObjectsQuery()
        {
            var getQueries = base.GetObjectsQuery();

            // Script retrieval is gated by the same IncludedTypesForCount set as the script count,
            // so scripts are fetched only when SQLQuery is included there.
            if (IncludedTypesForCount.Contains(FilterObjectTypeEnum.FilterObjectType.SQLQuery))
            {
                GetScriptQuery().ForEach(x => getQueries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.SQLQuery, x)));
            }

            return getQueries;
        }

        public override IEnumerable<string> CountTablesQuery()
        {
            foreach (var query in base.CountTablesQuery())
            {
                yield return query;
            }           

            // Yields one row per owner, e.g. Param5 "SYSADM" with three RECTYPE 0 records gives
            // ('TABLE', 'SYSADM', 3).
            yield return
$@"SELECT 
    'TABLE' AS object_type,
    OBJECTOWNERID AS schema_name,
    COUNT(1) AS count
FROM
    PSRECDEFN
WHERE
    RECTYPE IN (0)
    AND OBJECTOWNERID IN ({GetOwnerNamesForCondition()})
GROUP BY OBJECTOWNERID";
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            foreach (var query in base.CountViewsQuery())
            {
                yield return query;
            }

            yield return
$@"SELECT 
    'VIEW' AS object_type,
    OBJECTOWNERID AS schema_name,
    COUNT(1) AS count
FROM
    PSRECDEFN
WHERE
    RECTYPE IN (1)
    AND OBJECTOWNERID IN ({GetOwnerNamesForCondition()})
GROUP BY OBJECTOWNERID";
        }

        /// <summary>
        /// Not an override; it is reached only through CountObjectsQuery, which adds its rows under
        /// the SCRIPT label.
        /// </summary>
        public IEnumerable<string> CountScriptQuery()
        {
            yield return
$@"SELECT 
    'SCRIPT' AS object_type,
    OBJECTOWNERID AS schema_name,
    COUNT(1) AS count
FROM
    PSRECDEFN
WHERE
    RECTYPE IN (6)
    AND OBJECTOWNERID IN ({GetOwnerNamesForCondition()})
GROUP BY OBJECTOWNERID ";
        }

        public override IEnumerable<string> GetTablesQuery()
        {           

            foreach (var query in base.GetTablesQuery())
                yield return query;

            // Builds the Table filter, with OBJECTOWNERID as the schema column and RECNAME as the
            // name column. The result is pasted straight after the owner condition.
            string condition = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Table, "OBJECTOWNERID", "RECNAME");

            yield return
$@"SELECT
	RECNAME AS NAME,
	OBJECTOWNERID AS SCHEMA,
	'TABLE' AS TYPE,
	'OBJECT' AS SUBTYPE,
	NULL AS DEFINITION,
	DESCRLONG AS DESCRIPTION,
	NULL AS CREATE_DATE,
	LASTUPDDTTM AS MODIFY_DATE
FROM
	PSRECDEFN
WHERE
	RECTYPE IN (0)
    AND OBJECTOWNERID IN ({GetOwnerNamesForCondition()})
    {condition}";
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            foreach (var query in base.GetViewsQuery())
                yield return query;

            string condition = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, "OBJECTOWNERID", "RECNAME");

            // The LEFT JOIN keeps every view record. The NOT EXISTS picks, for each SQLID, the
            // PSSQLTEXTDEFN row with the lowest ROWID. Its text becomes DEFINITION only when that
            // row also meets the SQLTYPE and DBTYPE tests; otherwise DEFINITION is NULL.
            yield return
$@"SELECT 
    RECNAME AS NAME,
	OBJECTOWNERID AS SCHEMA,
	'VIEW' AS TYPE,
	'PERSPECTIVE' AS SUBTYPE,
	def.SQLTEXT AS DEFINITION,
	DESCRLONG AS DESCRIPTION,
	NULL AS CREATE_DATE,
	LASTUPDDTTM AS MODIFY_DATE
FROM
	PSRECDEFN r
LEFT JOIN PSSQLTEXTDEFN def
	ON r.RECNAME = def.SQLID
    AND def.SQLTYPE = '2'
    AND def.DBTYPE IN (NULL, '',  ' ', '2')
    AND NOT EXISTS (
        SELECT 1
        FROM PSSQLTEXTDEFN sub
        WHERE sub.SQLID = def.SQLID
          AND sub.ROWID < def.ROWID) 
WHERE
	RECTYPE IN (1)
    AND OBJECTOWNERID IN ({GetOwnerNamesForCondition()})
    {condition}";
        }

        /// <summary>
        /// Uses the same single-text-row join as GetViewsQuery, but for RECTYPE 6 records, labelled
        /// 'SQL QUERY'.
        /// </summary>
        public IEnumerable<string> GetScriptQuery()
        {
            string condition = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.SQLQuery, "OBJECTOWNERID", "RECNAME");

            yield return
$@"SELECT
	R.RECNAME AS NAME,
	R.OBJECTOWNERID AS SCHEMA,
	'SQL QUERY' AS TYPE,
	'SQL QUERY' AS SUBTYPE,
	def.SQLTEXT AS DEFINITION,
	R.DESCRLONG AS DESCRIPTION,
	NULL AS CREATE_DATE,
	R.LASTUPDDTTM AS MODIFY_DATE
FROM
	PSRECDEFN R
LEFT JOIN PSSQLTEXTDEFN def
	ON R.RECNAME = def.SQLID
    AND def.SQLTYPE = '2'
    AND def.DBTYPE IN (NULL, '',  ' ', '2')
    AND NOT EXISTS (
        SELECT 1
        FROM PSSQLTEXTDEFN sub
        WHERE sub.SQLID = def.SQLID
          AND sub.ROWID < def.ROWID) 
WHERE
	R.RECTYPE IN (6)
    AND R.OBJECTOWNERID IN ({GetOwnerNamesForCondition()})
    {condition}";
        }

        /// <summary>
        /// getComputedFormula only reaches the base queries; the PeopleSoft queries always report
        /// IS_COMPUTED 0 and a NULL formula. Three queries follow, one per record kind, and each
        /// gets its own TABLE_TYPE label and RECTYPE/filter condition.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {   
            foreach (var query in base.ColumnsQuery(getComputedFormula))
                yield return query;

            yield return GetBaseColumnQuery("TABLE", GetTablesColumnsCondition());
            yield return GetBaseColumnQuery("VIEW", GetViewsColumnsCondition());
            yield return GetBaseColumnQuery("SQL QUERY", GetScriptsColumnsCondition());
        }

        /// <summary>
        /// Joins PSRECFIELD to PSDBFIELD on FIELDNAME and to PSRECDEFN on RECNAME. FIELDTYPE codes
        /// not listed in the CASE fall back to 'String'. columnCondition is wrapped in parentheses
        /// so its inner filter stays bound to its RECTYPE test.
        /// </summary>
        private string GetBaseColumnQuery(string tableType, string columnCondition)
        {
            return 
$@"SELECT
    REC.OBJECTOWNERID AS DATABASE_NAME,
	REC.RECNAME AS TABLE_NAME,
	REC.OBJECTOWNERID AS TABLE_SCHEMA,
    '{tableType}' AS TABLE_TYPE,
	DBF.FIELDNAME AS NAME,
	RECF.FIELDNUM AS POSITION,
	DBF.DESCRLONG AS DESCRIPTION,
	CASE
		WHEN DBF.FIELDTYPE = 0 THEN 'Character'
		WHEN DBF.FIELDTYPE = 1 THEN 'Long Character'
		WHEN DBF.FIELDTYPE = 2 THEN 'Number'
		WHEN DBF.FIELDTYPE = 3 THEN 'Signed Number'
		WHEN DBF.FIELDTYPE = 4 THEN 'Date'
		WHEN DBF.FIELDTYPE = 5 THEN 'Time'
		WHEN DBF.FIELDTYPE = 6 THEN 'DateTime'
		WHEN DBF.FIELDTYPE = 8 THEN 'Image / Attachment'
		WHEN DBF.FIELDTYPE = 9 THEN 'Image Reference'
		ELSE 'String'
	END AS DATATYPE,
	DBF.LENGTH AS DATA_LENGTH,
	NULL AS CONSTRAINT_TYPE,
	0 AS NULLABLE,
	RECF.DEFFIELDNAME AS DEFAULT_VALUE,
	0 AS IS_IDENTITY,
    0 AS IS_COMPUTED,
    NULL AS COMPUTED_FORMULA
    {GetEpSelectForColumns()}
FROM
	PSDBFIELD DBF
JOIN PSRECFIELD RECF ON RECF.FIELDNAME = DBF.FIELDNAME
JOIN PSRECDEFN REC ON REC.RECNAME = RECF.RECNAME
WHERE REC.OBJECTOWNERID IN ({GetOwnerNamesForCondition()})
    AND ({columnCondition})";
        }

        private string GetTablesColumnsCondition()
        {
            string condition = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Table, "REC.OBJECTOWNERID", "REC.RECNAME");

            // With filter text F this yields "(REC.RECTYPE IN (0)", a line break, F and ")". An
            // empty filter leaves only the RECTYPE test.
            return "(REC.RECTYPE IN (0)\r\n" + condition + ")";
        }

        private string GetViewsColumnsCondition()
        {
            string condition = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, "REC.OBJECTOWNERID", "REC.RECNAME");

            // View columns cover RECTYPE 1, 2 and 5, while GetViewsQuery lists objects for RECTYPE
            // 1 only.
            return "(REC.RECTYPE IN (1,2,5)\r\n" + condition + ")";
        }

        private string GetScriptsColumnsCondition()
        {
            string condition = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.SQLQuery, "REC.OBJECTOWNERID", "REC.RECNAME");

            return "(REC.RECTYPE IN (6)\r\n" + condition + ")";
        }

        private string GetEpSelectForColumns()
        {
            IDocumentationCustomFieldRow[] fieldRows = SynchronizeParameters.ObjectsCustomFields.ColumnsCustomFields;

            // Both arrays are taken from the same rows in the same order, so index i refers to one
            // custom field in each. A null row array gives null for both.
            string[] fields = fieldRows?.Select(x => x.FieldName).ToArray();
            string[] eps = fieldRows?.Select(x => x.ExtendedPropertyForQueries).ToArray();

            return GetEpSelectForColumns(fields, eps);
        }

        private string GetEpSelectForColumns(string[] fields, string[] eps)
        {
            // A null fields array gives length 0, so the loop is skipped and only a line break is
            // returned.
            int length = fields?.Length ?? 0;
            var sqlBuilder = new StringBuilder();

            // The leading line break separates the first added item from COMPUTED_FORMULA in the
            // template.
            sqlBuilder.AppendLine();
            for (int i = 0; i < length; i++)
            {
                // The loop stops once eps runs out, so field names beyond its length add nothing.
                if (eps.Length <= i)
                    break;
                
                // Each item starts with a comma because it follows COMPUTED_FORMULA in the select
                // list. It is aliased with the field name in double quotes so the result column
                // keeps that exact name. Properties other than the two constants add no column.
                if (eps[i].Equals(FORMAT))
                {
                    sqlBuilder.AppendLine(
$@",CASE
    WHEN DBF.FORMAT = 0 AND DBF.FIELDTYPE = 0 THEN 'Upper Case'
    WHEN DBF.FORMAT = 0 AND DBF.FIELDTYPE = 6 THEN 'HH:MM'
    WHEN DBF.FORMAT = 1 THEN 'Name'
    WHEN DBF.FORMAT = 2 THEN 'Phone Number North American'
    WHEN DBF.FORMAT = 3 THEN 'Zip/Postal Code North American'
    WHEN DBF.FORMAT = 4 THEN 'US Social Security Number'
    WHEN DBF.FORMAT = 6 THEN 'Mixed Case'
    WHEN DBF.FORMAT = 7 THEN 'Raw/Binary'
    WHEN DBF.FORMAT = 8 THEN 'Numbers only'
    WHEN DBF.FORMAT = 9 THEN 'SIN'
    WHEN DBF.FORMAT = 10 THEN 'International Phone Number'
    WHEN DBF.FORMAT = 11 THEN 'Zip/Postal Code International'
    WHEN DBF.FORMAT = 12 THEN 'HH:MM:SS'
    WHEN DBF.FORMAT = 13 THEN 'HH:MM:SS.999999'
    ELSE NULL
 END AS ""{fields[i]}""");
                }

                else if (eps[i].Equals(IMG_FORMAT))
                {
                    // Works the same way as the Format case but reads IMAGE_FMT; codes not listed
                    // give NULL.
                    sqlBuilder.AppendLine(
$@",CASE
    WHEN DBF.IMAGE_FMT = 1 THEN 'BMP'
    WHEN DBF.IMAGE_FMT = 2 THEN 'CUT'
    WHEN DBF.IMAGE_FMT = 3 THEN 'DIB'
    WHEN DBF.IMAGE_FMT = 4 THEN 'EPS'
    WHEN DBF.IMAGE_FMT = 5 THEN 'GIF'
    WHEN DBF.IMAGE_FMT = 6 THEN 'JPG'
    WHEN DBF.IMAGE_FMT = 7 THEN 'PCT'
    WHEN DBF.IMAGE_FMT = 8 THEN 'PCX'
    WHEN DBF.IMAGE_FMT = 9 THEN 'RLE'
    WHEN DBF.IMAGE_FMT = 10 THEN 'TGA'
    WHEN DBF.IMAGE_FMT = 16 THEN 'Attachment'
    ELSE NULL
 END AS ""{fields[i]}""");
                }
            }

            return sqlBuilder.ToString();
        }

        public string GetOwnerNamesForCondition()
        {
            // Splits Param5 on commas, trims spaces and double quotes from each name, and doubles
            // single quotes. For example, `SYSADM, "O'X"` becomes 'SYSADM', 'O''X'. An empty
            // Param5 gives '' as the only entry.
            return
            "'" + string.Join("', '", SynchronizeParameters.Param5.Split(',').Select(s => s.Trim(' ', '"').Replace("'", "''"))) + "'";
        }
    }
}
