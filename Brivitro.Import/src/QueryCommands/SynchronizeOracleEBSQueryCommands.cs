/*
 * Builds the Oracle SQL text used to import metadata from an E-Business Suite database, adding
 * sequence and package queries to the general Oracle query set and scoping everything to EBS
 * applications. The scope is the comma-separated DatabaseName. Tables, views, columns, keys and
 * table dependencies are matched through the FND registration tables by application short name.
 * Procedures, functions, packages, sequences and triggers are matched by a name prefix of the
 * short name plus an underscore. The two helpers at the end rebuild those fragments on every call
 * from SynchronizeParameters, which every query method reads. Most methods yield their SQL lazily,
 * so the parameters are read when the caller enumerates the result.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.ImportFilter;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Documenting Oracle E-Business Suite
    /// </summary>
    public class SynchronizeOracleEBSQueryCommands : SynchronizeOracleQueryCommands
    {
        /// <summary>
        /// Queries read DatabaseName, Host, Type and Filter from the inherited
        /// SynchronizeParameters each time they are built. The base constructor receives null as
        /// its second argument.
        /// </summary>
        public SynchronizeOracleEBSQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters, null)
        {
        }

        /// <summary>
        /// The base queries come first. Sequence and package counts are appended only when their
        /// types are requested, each tagged with its type so the result is attributed to it.
        /// </summary>
        public override List<ImportQuery> CountObjectsQuery()
        {
            // The base list is extended in place and returned. The base count queries always come
            // first, followed by any sequence count and then any package count.
            var importQueries = base.CountObjectsQuery();

            // IncludedTypesForCount is inherited. When it lacks Sequence, no sequence count query
            // is produced at all, rather than one that returns zero.
            if (this.IncludedTypesForCount.Contains(FilterObjectType.Sequence))
                CountSequenceQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.Sequence, x)));

            if(this.IncludedTypesForCount.Contains(FilterObjectType.Package))
                CountPackagesQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.Package, x)));
            return importQueries;
        }

        /// <summary>
        /// Sequence and package listings are appended after the base queries in the same way, gated
        /// by the same IncludedTypesForCount list.
        /// </summary>
        public override List<ImportQuery> GetObjectsQuery()
        {
            // The order matches the count list: base listing queries first, then sequences, then
            // packages, each wrapped in an ImportQuery tagged with its type.
            var importQueries = base.GetObjectsQuery();

            if (this.IncludedTypesForCount.Contains(FilterObjectType.Sequence))
                GetSequencesQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.Sequence, x)));

            if(this.IncludedTypesForCount.Contains(FilterObjectType.Package))
                GetPackagesQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.Package, x)));
            return importQueries;
        }

        /// <summary>
        /// Only FND-registered tables that also exist as TABLE objects are counted. A registered
        /// name with no matching object is left out.
        /// </summary>
        public override IEnumerable<string> CountTablesQuery()
        {
            // ALL_OBJECTS is joined by name only, with no owner. A registered name that exists as
            // a TABLE in two visible schemas is therefore counted twice. GetTablesQuery joins the
            // same way, so the count and the listing agree.
            yield return @$"SELECT
    'TABLE' AS OBJECT_TYPE,
    COUNT(1) AS COUNT
FROM
    FND_TABLES TAB
    INNER JOIN FND_APPLICATION APP
        ON TAB.APPLICATION_ID = APP.APPLICATION_ID
    INNER JOIN ALL_OBJECTS OBJ
        ON TAB.TABLE_NAME = OBJ.OBJECT_NAME
WHERE
    OBJ.OBJECT_TYPE = 'TABLE'
    AND APP.APPLICATION_SHORT_NAME IN ({ GetApplicationsNamesForCondition() })";
        }
        /// <summary>
        /// Unlike the table count, this reads FND_VIEWS alone with no ALL_OBJECTS join. A view
        /// registered for the application is counted whether or not a database object of that name
        /// is visible, and no import filter is applied.
        /// </summary>
        public override IEnumerable<string> CountViewsQuery()
        {
            yield return
$@"SELECT
    'VIEW' AS OBJECT_TYPE,
    COUNT(1) AS COUNT
FROM
    FND_VIEWS VWS
    INNER JOIN FND_APPLICATION APP
        ON VWS.APPLICATION_ID = APP.APPLICATION_ID
WHERE
    APP.APPLICATION_SHORT_NAME IN ({GetApplicationsNamesForCondition()})";
        }
        /// <summary>
        /// Procedures are counted by name prefix only, with no OWNER condition and no import
        /// filter. GetProceduresQuery adds OWNER = 'APPS' and the procedure filter, so this count
        /// can exceed the number of rows that query returns.
        /// </summary>
        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return
$@"SELECT
    'PROCEDURE' AS OBJECT_TYPE,
    COUNT(1) AS COUNT
FROM
    ALL_OBJECTS OBJ
WHERE
    OBJ.OBJECT_TYPE = 'PROCEDURE'
    AND {GetConditionsWithApplicationsPrefixes("OBJ.OBJECT_NAME")}";
        }
        /// <summary>
        /// The function count follows the procedure count's rule: name prefix only, across every
        /// visible owner, with no filter.
        /// </summary>
        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return
$@"SELECT
    'FUNCTION' AS OBJECT_TYPE,
    COUNT(1) AS COUNT
FROM
    ALL_OBJECTS OBJ
WHERE
    OBJ.OBJECT_TYPE = 'FUNCTION'
    AND {GetConditionsWithApplicationsPrefixes("OBJ.OBJECT_NAME")}";
        }
        /// <summary>
        /// Only objects of type PACKAGE, the specs, are counted. Bodies are left out, so a package
        /// with both spec and body counts once per owner.
        /// </summary>
        public override IEnumerable<string> CountPackagesQuery()
        {
            yield return
$@"SELECT
    'PACKAGE' AS OBJECT_TYPE,
    COUNT(1) AS COUNT
FROM
    ALL_OBJECTS OBJ
WHERE
    OBJ.OBJECT_TYPE = 'PACKAGE'
    AND {GetConditionsWithApplicationsPrefixes("OBJ.OBJECT_NAME")}";
        }
        /// <summary>
        /// Sequences are counted directly from ALL_SEQUENCES by name prefix, across all owners
        /// visible to the session.
        /// </summary>
        public override IEnumerable<string> CountSequenceQuery()
        {
            yield return
$@"SELECT
    'SEQUENCE' AS OBJECT_TYPE,
    COUNT(1) AS COUNT
FROM
    ALL_SEQUENCES SEQ
WHERE
    {GetConditionsWithApplicationsPrefixes("SEQ.SEQUENCE_NAME")}";
        }
        public override IEnumerable<string> GetTablesQuery()
        {
            // Filter text for the Table type is built against OBJ.OWNER and OBJ.OBJECT_NAME, with
            // "AND" as its joining word, and is placed last in the WHERE clause.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Table, "OBJ.OWNER", "OBJ.OBJECT_NAME");
            // Description and both dates come from the FND registration, not the data dictionary,
            // and DEFINITION is NULL because tables carry no source text. FND_APPLICATION is
            // left-joined, but the IN test on APPLICATION_SHORT_NAME fails on NULL. A table whose
            // application row is missing is therefore not returned.
            yield return
$@"SELECT
    TAB.TABLE_NAME AS NAME,
    OBJ.OWNER AS SCHEMA,
    'TABLE' AS TYPE,
    'TABLE' AS SUBTYPE,
    NULL AS DEFINITION,
    TAB.DESCRIPTION AS DESCRIPTION,
    TAB.CREATION_DATE AS CREATE_DATE,
    TAB.LAST_UPDATE_DATE AS MODIFY_DATE
FROM
    FND_TABLES TAB
    INNER JOIN ALL_OBJECTS OBJ
    ON TAB.TABLE_NAME = OBJ.OBJECT_NAME
    LEFT JOIN FND_APPLICATION APP
    ON TAB.APPLICATION_ID = APP.APPLICATION_ID
WHERE
    OBJ.OBJECT_TYPE = 'TABLE'
    AND APP.APPLICATION_SHORT_NAME IN ({GetApplicationsNamesForCondition()})
    {filter}";
        }
        /// <summary>
        /// Views are always reported under the APPS schema. Both plain and materialized views are
        /// included.
        /// </summary>
        public override IEnumerable<string> GetViewsQuery()
        {
            // The view filter is matched against the owner in ALL_OBJECTS, even though each row
            // reports APPS as its schema.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.View, "OBJ.OWNER", "OBJ.OBJECT_NAME");
            // DEFINITION is the view text stored in FND_VIEWS, not dictionary text. As with
            // tables, the IN test on the left-joined application drops rows that found no
            // application.
            yield return
$@"SELECT
   VWS.VIEW_NAME AS NAME,
   'APPS' AS SCHEMA,
   'VIEW' AS TYPE,
   'VIEW' AS SUBTYPE,
   VWS.TEXT AS DEFINITION,
   VWS.DESCRIPTION AS DESCRIPTION,
   VWS.CREATION_DATE AS CREATE_DATE,
   VWS.LAST_UPDATE_DATE AS MODIFY_DATE
FROM 
   FND_VIEWS VWS
LEFT JOIN FND_APPLICATION APP
    ON VWS.APPLICATION_ID = APP.APPLICATION_ID
INNER JOIN ALL_OBJECTS OBJ
    ON VWS.VIEW_NAME = OBJ.OBJECT_NAME
WHERE 
   OBJ.OBJECT_TYPE IN ('VIEW','MATERIALIZED VIEW')
   AND APP.APPLICATION_SHORT_NAME IN ({GetApplicationsNamesForCondition()})
   {filter}";
        }
        /// <summary>
        /// The subquery finds, for each APPS table, the latest DDL time among its unique indexes.
        /// It joins wherever that table name equals the procedure's name. A procedure matching no
        /// such table gets its own LAST_DDL_TIME as MODIFY_DATE. One that matches gets the later of
        /// its own time and the index time. The GROUP BY gives at most one subquery row per owner
        /// and name, so the join never duplicates a procedure.
        /// </summary>
        public override IEnumerable<string> GetProceduresQuery()
        {
            // The stored-procedure filter is appended after the APPS owner and prefix conditions.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.StoredProcedure, "OBJ.OWNER", "OBJ.OBJECT_NAME");
            // GREATEST returns NULL in Oracle if any argument is NULL. NVL falls back to the
            // object's own DDL time when no unique index row joins, so MODIFY_DATE is never nulled
            // by the outer join.
            yield return
$@"SELECT
    OBJ.OBJECT_NAME AS NAME,
    OBJ.OWNER AS SCHEMA,
    'PROCEDURE' AS TYPE,
    'PROCEDURE' AS SUBTYPE,
    NULL AS DEFINITION,
    NULL AS DESCRIPTION,
    OBJ.CREATED AS CREATE_DATE,
    GREATEST(OBJ.LAST_DDL_TIME, NVL(IND.LAST_DDL_TIME, OBJ.LAST_DDL_TIME)) AS MODIFY_DATE
FROM 
    ALL_OBJECTS OBJ
    LEFT JOIN (
        SELECT 
            I.OWNER,
            I.TABLE_NAME,
            MAX(TABIND.LAST_DDL_TIME) AS LAST_DDL_TIME
        FROM 
            ALL_OBJECTS TABIND
            JOIN ALL_INDEXES I
                ON TABIND.OBJECT_NAME = I.INDEX_NAME
                AND TABIND.OWNER = I.OWNER
        WHERE 
            TABIND.OBJECT_TYPE IN ('INDEX')
            AND I.UNIQUENESS = 'UNIQUE'
            AND TABIND.OWNER = 'APPS'
        GROUP BY I.OWNER, I.TABLE_NAME
        ) IND
        ON OBJ.OBJECT_NAME = IND.TABLE_NAME
        AND OBJ.OWNER = IND.OWNER
WHERE
    OBJ.OBJECT_TYPE = 'PROCEDURE'
    AND OBJ.OWNER = 'APPS'
    AND {GetConditionsWithApplicationsPrefixes("OBJ.OBJECT_NAME")}
    {filter}
ORDER BY OBJ.OBJECT_NAME";
        }
        /// <summary>
        /// Functions use the procedure statement with the object type set to FUNCTION. That
        /// includes the same index-based MODIFY_DATE, the same APPS owner, and the same ordering by
        /// name.
        /// </summary>
        public override IEnumerable<string> GetFunctionsQuery()
        {
            // Built for the Function type on the same OBJ owner and name columns as the procedure
            // filter.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Function, "OBJ.OWNER", "OBJ.OBJECT_NAME");
            yield return
$@"SELECT
    OBJ.OBJECT_NAME AS NAME,
    OBJ.OWNER AS SCHEMA,
    'FUNCTION' AS TYPE,
    'FUNCTION' AS SUBTYPE,
    NULL AS DEFINITION,
    NULL AS DESCRIPTION,
    OBJ.CREATED AS CREATE_DATE,
    GREATEST(OBJ.LAST_DDL_TIME, NVL(IND.LAST_DDL_TIME, OBJ.LAST_DDL_TIME)) AS MODIFY_DATE
FROM 
    ALL_OBJECTS OBJ
    LEFT JOIN (
        SELECT 
            I.OWNER,
            I.TABLE_NAME,
            MAX(TABIND.LAST_DDL_TIME) AS LAST_DDL_TIME
        FROM 
            ALL_OBJECTS TABIND
            JOIN ALL_INDEXES I
                ON TABIND.OBJECT_NAME = I.INDEX_NAME
                AND TABIND.OWNER = I.OWNER
        WHERE 
            TABIND.OBJECT_TYPE IN ('INDEX')
            AND I.UNIQUENESS = 'UNIQUE'
            AND TABIND.OWNER = 'APPS'
        GROUP BY I.OWNER, I.TABLE_NAME
     ) IND
        ON OBJ.OBJECT_NAME = IND.TABLE_NAME
        AND OBJ.OWNER = IND.OWNER
WHERE
    OBJ.OBJECT_TYPE = 'FUNCTION'
    AND OBJ.OWNER = 'APPS'
    AND {GetConditionsWithApplicationsPrefixes("OBJ.OBJECT_NAME")}
    {filter}
ORDER BY OBJ.OBJECT_NAME";
        }
        /// <summary>
        /// Only the PACKAGE spec object is listed, so each package gives one row. The source of
        /// both spec and body is read separately through GetQueriesForPackagesDefinitions.
        /// </summary>
        public override IEnumerable<string> GetPackagesQuery()
        {
            // Package filter on the OBJ owner and name columns, appended after the APPS owner and
            // prefix conditions.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Package, "OBJ.OWNER", "OBJ.OBJECT_NAME");
            yield return
$@"SELECT
    OBJ.OBJECT_NAME AS NAME,
    OBJ.OWNER AS SCHEMA,
    'PACKAGE' AS TYPE,
    'PACKAGE' AS SUBTYPE,
    NULL AS DEFINITION,
    NULL AS DESCRIPTION,
    OBJ.CREATED AS CREATE_DATE,
    GREATEST(OBJ.LAST_DDL_TIME, NVL(IND.LAST_DDL_TIME, OBJ.LAST_DDL_TIME)) AS MODIFY_DATE
FROM 
    ALL_OBJECTS OBJ
    LEFT JOIN (
        SELECT 
            I.OWNER,
            I.TABLE_NAME,
            MAX(TABIND.LAST_DDL_TIME) AS LAST_DDL_TIME
        FROM 
            ALL_OBJECTS TABIND
            JOIN ALL_INDEXES I
                ON TABIND.OBJECT_NAME = I.INDEX_NAME
                AND TABIND.OWNER = I.OWNER
        WHERE 
            TABIND.OBJECT_TYPE IN ('INDEX')
            AND I.UNIQUENESS = 'UNIQUE'
            AND TABIND.OWNER = 'APPS'
        GROUP BY I.OWNER, I.TABLE_NAME
     ) IND
        ON OBJ.OBJECT_NAME = IND.TABLE_NAME
        AND OBJ.OWNER = IND.OWNER
WHERE
    OBJ.OBJECT_TYPE = 'PACKAGE'
    AND OBJ.OWNER = 'APPS'
    AND {GetConditionsWithApplicationsPrefixes("OBJ.OBJECT_NAME")}
    {filter}
ORDER BY OBJ.OBJECT_NAME";
        }
        /// <summary>
        /// ALL_OBJECTS supplies the dates, since ALL_SEQUENCES has none. The join includes the
        /// owner so that equally named sequences in other schemas do not mix.
        /// </summary>
        public override IEnumerable<string> GetSequencesQuery()
        {
            // The filter refers to OBJ columns, which hold values only when the left join found
            // the sequence's object row.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Sequence, "OBJ.OWNER", "OBJ.OBJECT_NAME");
            // The OBJECT_TYPE = 'SEQUENCE' test on the left-joined ALL_OBJECTS rejects rows where
            // no object matched. Only sequences with a matching object row under the same owner
            // are returned.
            yield return
$@"SELECT
    SEQ.SEQUENCE_NAME AS NAME,
    SEQ.SEQUENCE_OWNER AS SCHEMA,
    'SEQUENCE' AS TYPE,
    'SEQUENCE' AS SUBTYPE,
    NULL AS DEFINITION,
    NULL AS DESCRIPTION,
    OBJ.CREATED AS CREATE_DATE,
    OBJ.LAST_DDL_TIME AS MODIFY_DATE
FROM 
    ALL_SEQUENCES SEQ
    LEFT JOIN ALL_OBJECTS OBJ
        ON SEQ.SEQUENCE_OWNER = OBJ.OWNER
        AND SEQ.SEQUENCE_NAME = OBJ.OBJECT_NAME
WHERE 
    OBJ.OBJECT_TYPE = 'SEQUENCE'
    AND {GetConditionsWithApplicationsPrefixes("SEQ.SEQUENCE_NAME")}
    {filter}";
        }
        /// <summary>
        /// Yields three statements: table columns, view columns, then one pseudo-column per
        /// sequence, all under the same aliases. Table columns take nullability and default from
        /// FND but the computed flag from ALL_TAB_COLS. Data length comes from QueryDataTypes for
        /// the connection type, reading TCOL columns. The sequence formula uses LAST_NUMBER as
        /// START WITH, not the original start value. With LAST_NUMBER 100, INCREMENT_BY 1,
        /// MAX_VALUE at the compared limit, MIN_VALUE 1 and both flags 'N', it is " START WITH 100
        /// INCREMENT BY 1;" because every matched case adds an empty string.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            // For virtual columns, ALL_TAB_COLS.DATA_DEFAULT holds the expression. It is moved to
            // COMPUTED_FORMULA and DEFAULT_VALUE is nulled so the expression is not shown as a
            // default.
            yield return
$@"SELECT
    APP.APPLICATION_SHORT_NAME AS DATABASE_NAME,
    TAB.TABLE_NAME AS TABLE_NAME,
    OBJ.OWNER AS TABLE_SCHEMA,
    COL.COLUMN_NAME AS NAME,
    COL.COLUMN_SEQUENCE AS POSITION,
    COL.DESCRIPTION AS DESCRIPTION,
    COL.COLUMN_TYPE AS DATATYPE,
    NULL AS CONSTRAINT_TYPE,
    CASE 
        WHEN COL.NULL_ALLOWED_FLAG = 'Y' THEN 1
        ELSE 0
    END AS NULLABLE,
    CASE 
        WHEN TCOL.VIRTUAL_COLUMN = 'YES' THEN NULL
        ELSE COL.DEFAULT_VALUE
    END AS DEFAULT_VALUE,
    0 AS IS_IDENTITY,
    CASE 
        WHEN TCOL.VIRTUAL_COLUMN = 'YES' THEN 1
        ELSE 0
    END AS IS_COMPUTED,
    CASE 
        WHEN TCOL.VIRTUAL_COLUMN = 'YES' THEN TCOL.DATA_DEFAULT
        ELSE NULL
    END AS COMPUTED_FORMULA,
    'TABLE' AS TABLE_TYPE,
    {QueryDataTypes.GetQueryForDataLength(SynchronizeParameters.Type, "TCOL.")}
FROM
    FND_COLUMNS COL
    INNER JOIN FND_TABLES TAB
        ON COL.TABLE_ID = TAB.TABLE_ID
    INNER JOIN ALL_OBJECTS OBJ
        ON TAB.TABLE_NAME = OBJ.OBJECT_NAME
    INNER JOIN ALL_TAB_COLS TCOL
        ON COL.COLUMN_NAME = TCOL.COLUMN_NAME
        AND TAB.TABLE_NAME = TCOL.TABLE_NAME
        AND OBJ.OWNER = TCOL.OWNER
    INNER JOIN FND_APPLICATION APP
        ON COL.APPLICATION_ID = APP.APPLICATION_ID
WHERE
    OBJ.OBJECT_TYPE = 'TABLE'
    AND APP.APPLICATION_SHORT_NAME IN ({GetApplicationsNamesForCondition()})";
            // View columns take their type, nullability and default from the dictionary. Their
            // descriptions come from ALL_COL_COMMENTS rather than from the FND registration.
            yield return
$@"SELECT
    APP.APPLICATION_SHORT_NAME AS DATABASE_NAME,
    VWS.VIEW_NAME AS TABLE_NAME,
    'APPS' AS TABLE_SCHEMA,
    COL.COLUMN_NAME AS NAME,
    COL.COLUMN_SEQUENCE AS POSITION,
    COM.COMMENTS AS DESCRIPTION,
    TCOL.DATA_TYPE AS DATATYPE,
    NULL AS CONSTRAINT_TYPE,
    CASE 
        WHEN TCOL.NULLABLE = 'Y' THEN 1
        ELSE 0
    END AS NULLABLE,
    CASE 
        WHEN TCOL.VIRTUAL_COLUMN = 'YES' THEN NULL
        ELSE TCOL.DATA_DEFAULT
    END AS DEFAULT_VALUE,
    0 AS IS_IDENTITY,
    CASE 
        WHEN TCOL.VIRTUAL_COLUMN = 'YES' THEN 1
        ELSE 0
    END AS IS_COMPUTED,
    CASE 
        WHEN TCOL.VIRTUAL_COLUMN = 'YES' THEN TCOL.DATA_DEFAULT
        ELSE NULL
    END AS COMPUTED_FORMULA,
    'VIEW' AS TABLE_TYPE,
    {QueryDataTypes.GetQueryForDataLength(SynchronizeParameters.Type, "TCOL.")}
FROM
    FND_VIEW_COLUMNS COL
    INNER JOIN FND_VIEWS VWS
        ON COL.VIEW_ID = VWS.VIEW_ID
    INNER JOIN ALL_OBJECTS OBJ
        ON VWS.VIEW_NAME = OBJ.OBJECT_NAME
    INNER JOIN ALL_TAB_COLS TCOL
        ON COL.COLUMN_NAME = TCOL.COLUMN_NAME
        AND VWS.VIEW_NAME = TCOL.TABLE_NAME
        AND OBJ.OWNER = TCOL.OWNER
    INNER JOIN FND_APPLICATION APP
        ON COL.APPLICATION_ID = APP.APPLICATION_ID
    INNER JOIN ALL_COL_COMMENTS COM
        ON COL.COLUMN_NAME = COM.COLUMN_NAME
        AND VWS.VIEW_NAME = COM.TABLE_NAME 
        AND OBJ.OWNER = COM.OWNER
WHERE
    OBJ.OBJECT_TYPE IN ('VIEW','MATERIALIZED VIEW')
    AND APP.APPLICATION_SHORT_NAME IN ({GetApplicationsNamesForCondition()})";
            // Each sequence is reported as a one-column table whose single computed column
            // "Nextval" carries the sequence options as its formula.
            yield return $@"SELECT 
    'PER' AS DATABASE_NAME,
    SEQ.SEQUENCE_OWNER AS TABLE_SCHEMA,
    SEQ.SEQUENCE_NAME AS TABLE_NAME,
    'SEQUENCE' AS TABLE_TYPE,
    'Nextval' AS NAME,
    'NUMBER' AS DATATYPE,
    1 AS POSITION,
    NULL AS DESCRIPTION,
    NULL AS CONSTRAINT_TYPE,
    0 AS NULLABLE,
    NULL AS DEFAULT_VALUE,
    0 AS IS_IDENTITY,
    1 AS IS_COMPUTED,
    (' START WITH ' || to_char(SEQ.last_number) || ' INCREMENT BY ' || to_char(SEQ.increment_by) ||
    CASE
        WHEN SEQ.max_value = 9999999999999999999999999999 THEN ''
        ELSE ' MAXVALUE ' || to_char(SEQ.max_value)
    END ||
    CASE
        WHEN SEQ.min_value = 1 THEN ''
        ELSE ' MINVALUE ' || to_char(SEQ.min_value)
    END ||
    CASE
        WHEN SEQ.cycle_flag = 'N' THEN ''
        ELSE ' CYCLE'
    END || 
    CASE
        WHEN SEQ.order_flag = 'N' THEN ''
        ELSE 'ORDER'
    END ||';') AS COMPUTED_FORMULA,
    NULL AS DATA_LENGTH
FROM
    ALL_SEQUENCES SEQ
WHERE 
    {GetConditionsWithApplicationsPrefixes("SEQ.SEQUENCE_NAME")}";
        }

        /// <summary>
        /// Keeps dependencies whose referencing side is a registered table or view of the chosen
        /// applications, or an APPS code object with a matching prefix. Referenced objects are
        /// filtered only by type, so they may sit in any schema. The host name is upper-cased and
        /// its quotes doubled before going into the literal. A reference over a database link
        /// reports the link name as its server. The FND tables join by name alone, so one
        /// dependency can meet several registrations; DISTINCT also collapses those rows.
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            // Materialized views fold into VIEW and package bodies into PACKAGE on both sides, so
            // a package spec and body report as one object. DISTINCT removes the duplicate rows
            // this folding creates.
            yield return
$@"SELECT DISTINCT
    CASE DEP.TYPE
        WHEN 'MATERIALIZED VIEW' THEN 'VIEW'
        WHEN 'PACKAGE BODY' THEN 'PACKAGE'
        ELSE DEP.TYPE
    END AS referencing_type,
    '{SynchronizeParameters.Host.ToUpper().Replace("'", "''")}' as referencing_server,
    DEP.OWNER AS referencing_schema_name,
    DEP.OWNER AS referencing_database_name,
    DEP.NAME AS referencing_entity_name,
    CASE DEP.REFERENCED_TYPE 
        WHEN 'MATERIALIZED VIEW' THEN 'VIEW'
        WHEN 'PACKAGE BODY' THEN 'PACKAGE'
        ELSE DEP.REFERENCED_TYPE
    END AS referenced_type,
    NVL(REFERENCED_LINK_NAME, '{SynchronizeParameters.Host.ToUpper().Replace("'", "''")}') as referenced_server,
    DEP.REFERENCED_OWNER AS referenced_schema_name,
    DEP.REFERENCED_OWNER AS referenced_database_name,
    DEP.REFERENCED_NAME AS referenced_entity_name,
    0 as is_caller_dependent,
    0 as is_ambiguous,
    DEP.DEPENDENCY_TYPE as dependency_type
FROM
    ALL_DEPENDENCIES DEP
    LEFT JOIN FND_TABLES TAB
        ON DEP.NAME = TAB.TABLE_NAME
    LEFT JOIN FND_VIEWS VWS
        ON DEP.NAME = VWS.VIEW_NAME
    LEFT JOIN FND_APPLICATION TAPP
        ON TAB.APPLICATION_ID = TAPP.APPLICATION_ID
    LEFT JOIN FND_APPLICATION VAPP
        ON VWS.APPLICATION_ID = VAPP.APPLICATION_ID
WHERE ((
            TAPP.APPLICATION_SHORT_NAME IN ({GetApplicationsNamesForCondition()}) 
            AND DEP.TYPE = 'TABLE'
        )
        OR (
            VAPP.APPLICATION_SHORT_NAME IN ({GetApplicationsNamesForCondition()}) 
            AND DEP.TYPE IN ('VIEW', 'MATERIALIZED VIEW')
        )
        OR (
            DEP.OWNER = 'APPS'
            AND {GetConditionsWithApplicationsPrefixes("DEP.NAME")}
            AND DEP.TYPE IN ('FUNCTION', 'PROCEDURE', 'TRIGGER', 'PACKAGE', 'PACKAGE BODY')
        )
    )
    AND DEP.REFERENCED_TYPE IN  ('TABLE', 'VIEW', 'MATERIALIZED VIEW', 'FUNCTION', 
    'PROCEDURE', 'TRIGGER', 'PACKAGE', 'PACKAGE BODY')
    AND DEP.NAME IS NOT NULL
    AND DEP.REFERENCED_NAME IS NOT NULL";
        }

        /// <summary>
        /// DATA_LEVEL = 0 keeps only top-level arguments, not the attributes of composite types.
        /// PACKAGE_NAME IS NULL keeps only standalone procedures and functions. Each filter sits in
        /// its own OR branch so procedure and function restrictions apply only to their own type.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            // Both filters use RestrictionsForProcedures and the argument's own owner and
            // object-name columns. This one is built for the StoredProcedure type.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", this.RestrictionsForProcedures, FilterObjectType.StoredProcedure, "ARG.OWNER", "ARG.OBJECT_NAME");
            // Same restrictions and columns as the procedure filter, built for the Function type,
            // so each branch can apply its own type's rules.
            var functionFilter = SynchronizeParameters.Filter.GetFilterString("AND", this.RestrictionsForProcedures, FilterObjectType.Function, "ARG.OWNER", "ARG.OBJECT_NAME");
            // Database and procedure schema are always reported as APPS, matching the ARG.OWNER
            // condition. Data length comes from QueryDataTypes with no column prefix, unlike the
            // column queries, which pass TCOL. The argument rows come only from standalone objects
            // whose names carry an application prefix.
            yield return
$@"SELECT
    'APPS' AS DATABASE_NAME,
    ARG.OBJECT_NAME AS PROCEDURE_NAME,
    'APPS' AS PROCEDURE_SCHEMA,
    ARG.ARGUMENT_NAME AS NAME,
    ARG.POSITION AS POSITION,
    ARG.IN_OUT AS PARAMETER_MODE,
    ARG.DATA_TYPE AS DATATYPE,
    {QueryDataTypes.GetQueryForDataLength(SynchronizeParameters.Type, null)},
    NULL AS DESCRIPTION
FROM
    ALL_ARGUMENTS ARG
    INNER JOIN ALL_OBJECTS OBJ
        ON ARG.OBJECT_ID = OBJ.OBJECT_ID
WHERE
    ARG.DATA_LEVEL = 0
    AND ARG.PACKAGE_NAME IS NULL
    AND (
        (OBJ.OBJECT_TYPE='FUNCTION' 
        {functionFilter}) 
        OR 
        (OBJ.OBJECT_TYPE='PROCEDURE' 
        {filter})
    )
    AND ARG.OWNER = 'APPS'
    AND {GetConditionsWithApplicationsPrefixes("ARG.OBJECT_NAME")}";
        }

        /// <summary>
        /// Key columns are paired by position. The foreign-key column at FOREIGN_KEY_SEQUENCE n
        /// meets the primary-key column at PRIMARY_KEY_SEQUENCE n, so a two-column key gives two
        /// rows with their columns lined up. DELETE_RULE comes from the database constraint that
        /// has the FND key's name under the foreign table's owner. A registered key without such a
        /// constraint is dropped by the inner join. UPDATE_RULE is always NULL.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
        {
            // Restrictions apply to both ends of a relation. The two filters are built separately
            // and joined by the shared relation filter helper.
            string referencedTableFilter = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectType.Table, "ROBJ.OWNER", "RTAB.TABLE_NAME");
            // The referenced-side fragment is built with no joining word and the foreign-side
            // fragment with "OR". Both use RestrictionsForTables against each end's owner and
            // table name.
            string foreignTableFilter = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectType.Table, "FOBJ.OWNER", "FTAB.TABLE_NAME");
            // CombineRelationsFilter receives both fragments and "AND". The combined text is
            // placed last in the WHERE clause, after the application and object-type conditions.
            string filter = FilterRulesCollection.CombineRelationsFilter(referencedTableFilter, foreignTableFilter, "AND");

            // One row is returned per key column pair. FK_COLUMN is ordered by
            // FOREIGN_KEY_SEQUENCE.
            yield return
$@"SELECT
    FKS.FOREIGN_KEY_NAME AS NAME,
    NULL AS FK_TABLE_DATABASE_NAME,
    FTAB.TABLE_NAME AS FK_TABLE_NAME,
    0 AS FK_DATABASE_MULTIPLE_SCHEMAS,
    FOBJ.OWNER AS FK_TABLE_SCHEMA,
    FCOL.COLUMN_NAME AS FK_COLUMN,
    FKCOL.FOREIGN_KEY_SEQUENCE AS ORDINAL_POSITION,
    NULL AS REF_TABLE_DATABASE_NAME,
    0 AS REF_DATABASE_MULTIPLE_SCHEMAS,
    RTAB.TABLE_NAME AS REF_TABLE_NAME,
    ROBJ.OWNER AS REF_TABLE_SCHEMA,
    RCOL.COLUMN_NAME AS REF_COLUMN,
    FKS.DESCRIPTION AS DESCRIPTION,
    NULL AS UPDATE_RULE,
    CON.DELETE_RULE AS DELETE_RULE
FROM
    FND_FOREIGN_KEYS FKS
    INNER JOIN FND_TABLES FTAB
        ON FKS.TABLE_ID = FTAB.TABLE_ID 
    INNER JOIN ALL_OBJECTS FOBJ
        ON FTAB.TABLE_NAME = FOBJ.OBJECT_NAME
    INNER JOIN FND_FOREIGN_KEY_COLUMNS FKCOL
        ON FKS.FOREIGN_KEY_ID = FKCOL.FOREIGN_KEY_ID
    INNER JOIN FND_COLUMNS FCOL
        ON FCOL.COLUMN_ID = FKCOL.COLUMN_ID    
    INNER JOIN FND_TABLES RTAB
        ON FKS.PRIMARY_KEY_TABLE_ID = RTAB.TABLE_ID
    INNER JOIN ALL_OBJECTS ROBJ
        ON RTAB.TABLE_NAME = ROBJ.OBJECT_NAME
    INNER JOIN FND_PRIMARY_KEY_COLUMNS RKCOL
        ON FKS.PRIMARY_KEY_ID = RKCOL.PRIMARY_KEY_ID
        AND FKCOL.FOREIGN_KEY_SEQUENCE = RKCOL.PRIMARY_KEY_SEQUENCE
    INNER JOIN FND_COLUMNS RCOL
        ON RCOL.COLUMN_ID = RKCOL.COLUMN_ID    
    INNER JOIN ALL_CONSTRAINTS CON
        ON FKS.FOREIGN_KEY_NAME = CON.CONSTRAINT_NAME
        AND FOBJ.OWNER = CON.OWNER
    INNER JOIN FND_APPLICATION APP
        ON FKS.APPLICATION_ID = APP.APPLICATION_ID
WHERE
    APP.APPLICATION_SHORT_NAME IN ({GetApplicationsNamesForCondition()})
    AND FOBJ.OBJECT_TYPE = 'TABLE'
    AND ROBJ.OBJECT_TYPE = 'TABLE'
    {filter}";
        }

        /// <summary>
        /// Triggers are scoped by the prefix of their own name, not by the registration of their
        /// table. They must be owned by APPS and attached to a table or view. A TRIGGER_TYPE of
        /// 'BEFORE EACH ROW' gives ISBEFORE 1 and ISAFTER 0. Any type outside the listed ones, such
        /// as 'COMPOUND', sets neither flag.
        /// </summary>
        public override IEnumerable<string> TriggersQuery()
        {
            // Table restrictions are checked against the trigger's owner and table name, so a
            // trigger is kept or dropped along with the table it fires on.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectType.Table, "TR.OWNER", "TR.TABLE_NAME");
            // TRIGGERING_EVENT can list several events, such as "INSERT OR UPDATE", so each flag
            // is set with LIKE and several can be 1 at once. DISABLED is the inverse of STATUS, so
            // any status other than ENABLED counts as disabled.
            yield return
$@"SELECT
    'TR' AS TYPE,
    TR.TRIGGER_NAME AS TRIGGER_NAME,
    TR.OWNER AS TABLE_SCHEMA,
    TR.TABLE_NAME AS TABLE_NAME,
    TR.OWNER AS TABLE_SCHEMA,
    'APPS' AS DATABASE_NAME,
    CASE WHEN TR.TRIGGERING_EVENT LIKE '%UPDATE%' THEN 1 ELSE 0 END AS ISUPDATE,
    CASE WHEN TR.TRIGGERING_EVENT LIKE '%DELETE%' THEN 1 ELSE 0 END AS ISDELETE,
    CASE WHEN TR.TRIGGERING_EVENT LIKE '%INSERT%' THEN 1 ELSE 0 END AS ISINSERT,
    CASE WHEN TR.TRIGGER_TYPE IN ('BEFORE STATEMENT','BEFORE EACH ROW') THEN 1 ELSE 0 END AS ISBEFORE,
    CASE WHEN TR.TRIGGER_TYPE IN ('AFTER STATEMENT','AFTER EACH ROW') THEN 1 ELSE 0 END AS ISAFTER,
    CASE WHEN TR.TRIGGER_TYPE = 'INSTEAD OF' THEN 1 ELSE 0 END AS ISINSTEADOF,
    CASE TR.STATUS WHEN 'ENABLED' THEN 0 ELSE 1 END AS DISABLED,
    NULL AS DEFINITION,
    NULL AS DESCRIPTION
FROM 
    ALL_TRIGGERS TR
WHERE 
    TR.TABLE_NAME IS NOT NULL
    AND TR.OWNER = 'APPS'
    AND {GetConditionsWithApplicationsPrefixes("TR.TRIGGER_NAME")}
    {filter}";
        }


        /// <summary>
        /// Key columns come from the FND registration. The index is joined by the constraint name,
        /// and the LEFT JOINs keep the key when no index of that name exists. ALL_IND_EXPRESSIONS
        /// supplies the expression for function-based index columns at the same position.
        /// </summary>
        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            // Table restrictions are checked against the owner from ALL_OBJECTS and the FND table
            // name, so a key follows its table in or out of the import.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", this.RestrictionsForTables, FilterObjectType.Table, "OBJ.OWNER", "TAB.TABLE_NAME");
            // One row is returned per key column, numbered by PRIMARY_KEY_SEQUENCE. TYPE and
            // DISABLED are read from the database constraint, not the FND row. A key with no
            // same-named constraint under the table's owner is dropped by the inner join on
            // ALL_CONSTRAINTS.
            yield return
$@"SELECT
    'PER' AS DATABASE_NAME,
    TAB.TABLE_NAME AS TABLE_NAME,
    OBJ.OWNER AS TABLE_SCHEMA,
    IC.DESCEND AS DESCEND,
    AIE.COLUMN_EXPRESSION AS COLUMN_NAME_EXP,
    COL.COLUMN_NAME AS COLUMN_NAME,
    PKS.PRIMARY_KEY_NAME AS NAME,
    CON.CONSTRAINT_TYPE AS TYPE,
    PKCOL.PRIMARY_KEY_SEQUENCE AS COLUMN_ORDINAL,
    PKS.DESCRIPTION AS DESCRIPTION,
    CASE CON.STATUS 
        WHEN 'ENABLED' THEN 0 
        ELSE 1 
    END AS DISABLED
FROM
    FND_PRIMARY_KEYS PKS
    INNER JOIN FND_TABLES TAB
        ON PKS.TABLE_ID = TAB.TABLE_ID
    INNER JOIN ALL_OBJECTS OBJ
        ON TAB.TABLE_NAME = OBJ.OBJECT_NAME
    INNER JOIN FND_PRIMARY_KEY_COLUMNS PKCOL
        ON PKS.PRIMARY_KEY_ID = PKCOL.PRIMARY_KEY_ID
    INNER JOIN FND_COLUMNS COL
        ON PKCOL.COLUMN_ID = COL.COLUMN_ID
    INNER JOIN ALL_CONSTRAINTS CON
        ON PKS.PRIMARY_KEY_NAME = CON.CONSTRAINT_NAME
        AND OBJ.OWNER = CON.OWNER
    LEFT JOIN ALL_IND_COLUMNS IC
        ON PKS.PRIMARY_KEY_NAME = IC.INDEX_NAME
        AND OBJ.OWNER = IC.INDEX_OWNER
        AND TAB.TABLE_NAME = IC.TABLE_NAME
        AND PKCOL.PRIMARY_KEY_SEQUENCE = IC.COLUMN_POSITION
    LEFT JOIN ALL_IND_EXPRESSIONS AIE
        ON PKS.PRIMARY_KEY_NAME = AIE.INDEX_NAME
        AND OBJ.OWNER = AIE.INDEX_OWNER
        AND PKCOL.PRIMARY_KEY_SEQUENCE = AIE.COLUMN_POSITION
    INNER JOIN FND_APPLICATION APP
        ON PKS.APPLICATION_ID = APP.APPLICATION_ID
WHERE 
    OBJ.OBJECT_TYPE = 'TABLE'
    AND APP.APPLICATION_SHORT_NAME IN ({GetApplicationsNamesForCondition()})
    {filter}";
        }

        /// <summary>
        /// Rows are ordered by LINE within each object so the text can be concatenated in source
        /// order. The name's quotes are doubled to keep it inside the literal.
        /// </summary>
        public string DefinitionsQuery(string objectName)
        {
            // TYPE comes first in the ORDER BY, and 'PACKAGE' sorts before 'PACKAGE BODY'. For a
            // package, the spec lines therefore come before the body lines, each in LINE order. No
            // prefix or import filter applies here, so any APPS object of that name in one of the
            // four code types is returned.
            return @$"SELECT 
                    TEXT, NAME, TYPE, OWNER, LINE
                  FROM 
                    ALL_SOURCE
                  WHERE 
                    NAME = '{objectName?.Replace("'", "''")}'
                    AND OWNER = 'APPS'
                    AND (TYPE IN ('PROCEDURE', 'FUNCTION', 'PACKAGE', 'PACKAGE BODY'))
                ORDER BY TYPE, NAME, OWNER, LINE";
        }

        /// <summary>
        /// Returns an empty list when procedures are not included, so callers can run every
        /// returned query without further checks.
        /// </summary>
        public List<string> GetQueriesForProceduresDefinitions(List<FilterObjectType> includedTypes)
        {
            // The procedure filter is built with no owner column and matches on NAME alone, since
            // the query sets the owner to APPS itself.
            var queries = new List<string>();
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.StoredProcedure, null, "NAME");

            // includedTypes comes from the caller and is separate from the inherited
            // IncludedTypesForCount list.
            if (includedTypes.Contains(FilterObjectType.StoredProcedure))
            {
                // The text has no ORDER BY, so rows can return in any order. NAME and LINE are
                // selected so the source can be reassembled line by line. OWNER is the literal
                // APPS, the same value the WHERE clause requires.
                var query = "SELECT \r\n                                                   TEXT, \r\n                                                   NAME,\r\n                                                   TYPE, \r\n                                                   'APPS' AS OWNER,\r\n                                                   LINE\r\n                                               FROM \r\n                                                   ALL_SOURCE\r\n                                               WHERE\r\n                                                   TYPE = 'PROCEDURE'\r\n                                                   AND " + GetConditionsWithApplicationsPrefixes("NAME") + "\r\n                                                   AND OWNER = 'APPS'\r\n                                                   " + filter;
                queries.Add(query);
            }

            // The list holds either no query or exactly one.
            return queries;
        }
        /// <summary>
        /// The package spec and body live under different ALL_SOURCE types, so each gets its own
        /// query. Both use the package filter.
        /// </summary>
        public List<string> GetQueriesForPackagesDefinitions(List<FilterObjectType> includedTypes)
        {
            var queries = new List<string>();
            // One package filter serves both the spec and body queries, so a package's spec and
            // body are kept or dropped together.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Package, null, "NAME");
            // When Package is included, the list holds two queries in a set order: the spec query
            // first, then the body query.
            if (includedTypes.Contains(FilterObjectType.Package))
            {
                var query = "SELECT \r\n                                                   TEXT, \r\n                                                   NAME,\r\n                                                   TYPE, \r\n                                                   'APPS' AS OWNER, \r\n                                                   LINE\r\n                                               FROM \r\n                                                   ALL_SOURCE\r\n                                               WHERE\r\n                                                   TYPE = 'PACKAGE'\r\n                                                   AND " + GetConditionsWithApplicationsPrefixes("NAME") + "\r\n                                                   AND OWNER = 'APPS'\r\n                                                   " + filter;
                // Identical to the spec query apart from TYPE = 'PACKAGE BODY', including the
                // prefix condition, the APPS owner and the filter.
                var query2 = "SELECT \r\n                                                   TEXT, \r\n                                                   NAME,\r\n                                                   TYPE, \r\n                                                   'APPS' AS OWNER, \r\n                                                   LINE\r\n                                               FROM \r\n                                                   ALL_SOURCE\r\n                                               WHERE\r\n                                                   TYPE = 'PACKAGE BODY'\r\n                                                   AND " + GetConditionsWithApplicationsPrefixes("NAME") + "\r\n                                                   AND OWNER = 'APPS'\r\n                                                   " + filter;
                queries.Add(query);
                queries.Add(query2);

            }

            return queries;
        }

        /// <summary>
        /// Functions follow the procedure pattern. There is one unordered ALL_SOURCE query for TYPE
        /// FUNCTION in APPS, scoped by prefix and filtered on NAME, or an empty list when Function
        /// is not included.
        /// </summary>
        public List<string> GetQueriesForFunctionsDefinitions(List<FilterObjectType> includedTypes)
        {
            var queries = new List<string>();
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Function, null, "NAME");
            if (includedTypes.Contains(FilterObjectType.Function))
            {
                var query = "SELECT \r\n                                                   TEXT, \r\n                                                   NAME,\r\n                                                   TYPE, \r\n                                                   'APPS' AS OWNER, \r\n                                                   LINE\r\n                                               FROM \r\n                                                   ALL_SOURCE\r\n                                               WHERE\r\n                                                   TYPE = 'FUNCTION'\r\n                                                   AND " + GetConditionsWithApplicationsPrefixes("NAME") + "\r\n                                                   AND OWNER = 'APPS'\r\n                                                   " + filter;
                queries.Add(query);
            }

            return queries;
        }
        /// <summary>
        /// Joining ALL_TRIGGERS supplies the table name, so table restrictions can filter trigger
        /// source by the table it fires on.
        /// </summary>
        public string TriggersDefinitionsQuery()
        {
            // Table restrictions are checked against TR.OWNER and TR.TABLE_NAME, the same columns
            // TriggersQuery filters on. Trigger definitions are therefore selected exactly like
            // trigger rows.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", this.RestrictionsForTables, FilterObjectType.Table, "TR.OWNER", "TR.TABLE_NAME");

            // Sorting by name and then line keeps each trigger's source lines together and in
            // order. The join on owner and name attaches the trigger's table to every line and
            // drops source with no ALL_TRIGGERS row.
            return $@"SELECT 
                      'APPS' AS OWNER, 
                      S.NAME, 
                      S.TEXT, 
                      TR.TABLE_NAME, 
                      'APPS' AS TABLE_SCHEMA  
                  FROM 
                      ALL_SOURCE S 
                      INNER JOIN ALL_TRIGGERS TR
                          ON S.OWNER = TR.OWNER
                          AND S.NAME = TR.TRIGGER_NAME 
                  WHERE
                      {GetConditionsWithApplicationsPrefixes("S.NAME")}
                      AND S.TYPE = 'TRIGGER'
                      AND S.OWNER = 'APPS'
                      {filter}
                  ORDER BY 
                      OWNER, NAME, TO_NUMBER(LINE)";
        }

        /// <summary>
        /// Turns the comma-separated DatabaseName into an SQL IN list, so "GL,AP" gives 'GL', 'AP'.
        /// Quotes inside a name are doubled so each name stays one literal.
        /// </summary>
        public string GetApplicationsNamesForCondition()
        {
            // DatabaseName is split without a null check, so it must be set before any query is
            // built. Names are not trimmed. "GL, AP" gives 'GL', ' AP', and the IN test compares
            // the second one with its leading space.
            var applicationsNames = SynchronizeParameters.DatabaseName.Split(',').Select(name => name.Replace("'", "''"));
            return "'" + string.Join("', '", applicationsNames) + "'";
        }
        /// <summary>
        /// Scopes code objects by name prefix: an object belongs to an application when its name
        /// starts with the short name and an underscore. Names are split on commas and not trimmed,
        /// so a space after a comma becomes part of the prefix.
        /// </summary>
        public string GetConditionsWithApplicationsPrefixes(string columnName)
        {
            // The split matches GetApplicationsNamesForCondition, so for a given DatabaseName both
            // helpers work from the same names.
            var applicationsNames = SynchronizeParameters.DatabaseName.Split(',');

            var conditions = new List<string>();
            foreach (var app in applicationsNames)
            {
                // A quote inside a name is doubled, so O'X becomes O''X inside the LIKE literal,
                // and the pattern still ends in the escaped underscore.
                var safeApp = app.Replace("'", "''");
                // The underscore is escaped because a bare _ in LIKE matches any single character.
                // With DatabaseName "GL,AP" this method returns (NAME LIKE 'GL\_%' ESCAPE '\' OR
                // NAME LIKE 'AP\_%' ESCAPE '\'), so GL_BALANCES matches but GLX_TEMP does not.
                conditions.Add($@"{columnName} LIKE '{safeApp}\_%' ESCAPE '\'");
            }
            // The OR terms are wrapped in parentheses so they don't bind with the AND conditions
            // around them. Without them, "OWNER = 'APPS' AND A OR B" would let B match objects of
            // any owner.
            return $@"({String.Join(" OR ", conditions)})";
        }
    }
}
