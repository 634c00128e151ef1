/*
 * Builds the Oracle SQL text that a synchronize run executes to count and list schema objects and
 * to read their columns, parameters, dependencies, foreign keys, triggers and unique constraints.
 * The single-contact methods extend the base class lists with sequence, package and scheduler job
 * queries. The multi-contact methods each yield one or more SQL strings for the caller to run.
 * Catalog view names come from lazily cached properties backed by PrivilegesHelper, so the first
 * query that needs a name triggers its lookup. Schema scope is spliced in from
 * SchemasListForCondition and name rules come from the Filter, while the views query also runs a
 * catalog lookup on the connection as it is enumerated.
 */
using System;
using System.Collections.Generic;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Helpers.Oracle;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Enums;
using System.Data.Common;
using System.Linq;
using System.Text;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Oracle implementation of the synchronize queries. Catalog view names are resolved through
    /// PrivilegesHelper according to the user's access level and cached in the fields below.
    /// </summary>
    public class SynchronizeOracleQueryCommands : SynchronizeDatabaseQueryCommands
    {
        /// <summary>
        /// Read only by the catalog name property getters. It is set once in the constructor and
        /// never replaced, so every cached name comes from this one helper.
        /// </summary>
        private readonly PrivilegesHelper privilegesHelper;
        /// <summary>
        /// These three phrases are searched for inside a custom field's extended property text in
        /// GetEpForJobs. string.Contains is ordinal and case-sensitive, so "Job Class" would not
        /// match JOB_CLASS.
        /// </summary>
        const string JOB_CLASS = "job class";
        const string JOB_TYPE = "type of job";
        const string IS_ENABLED = "is enabled";

        /// <summary>
        /// Backing fields for the catalog name properties. Each stays null until its property first
        /// reads a non-empty name from the helper, and each is read through its property rather
        /// than directly.
        /// </summary>
        private string constraintsPrivileges;
        private string consColumnsPrivileges;
        private string indExpressionsPrivileges;
        private string indColumnsPrivileges;
        private string indexesPrivileges;
        private string triggersPrivileges;
        private string argumentsPrivileges;
        private string objectsPrivileges;
        private string tabColsPrivileges;
        private string colCommentsPrivileges;
        private string tabColumnsPrivileges;
        private string viewsPrivileges;
        private string mviewsPrivileges;
        private string tabCommentsPrivileges;
        private string dependenciesPrivileges;
        private string mviewCommentsPrivileges;

        /// <summary>
        /// The helper supplies the catalog view names used by every query. It is kept for the lazy
        /// lookups below.
        /// </summary>
        public SynchronizeOracleQueryCommands(ISynchronizeParameters synchronizeParameters, PrivilegesHelper privilegesHelper) : base(synchronizeParameters)
        {
            // Stored without a null check. The helper is first dereferenced when a query string
            // reads one of the catalog name properties, not here.
            this.privilegesHelper = privilegesHelper;
        }

        // AVAILABLE QUERIES FOR:
        // A) COUNT OBJECTS - 1 DB CONTACT

        public override List<ImportQuery> CountObjectsQuery()
        {
            // The list built by the base class is extended in place. Added entries follow the base
            // ones in a fixed order: sequences, then packages, then jobs.
            var importQueries = base.CountObjectsQuery();

            // Sequences and packages are gated only on inclusion, with no database version check,
            // unlike jobs.
            if (IncludedTypesForCount.Contains(FilterObjectType.Sequence))
                CountSequenceQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.Sequence, x)));
           
            // Each SQL string from the enumerator becomes one ImportQuery tagged with the object
            // type, so a caller can tell which type a count row set belongs to.
            if (IncludedTypesForCount.Contains(FilterObjectType.Package))
                CountPackagesQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.Package, x)));

            // Scheduler jobs are read from ALL_SCHEDULER_JOBS, so counting them is gated on
            // database version 10 or later. The same gate appears in GetObjectsQuery and
            // ParametersQuery and should be kept in step with them.
            if (IncludedTypesForCount.Contains(FilterObjectType.JOB) && SynchronizeParameters.ImportDatabaseRow.DatabaseVersionUpdate.Version >= 10)
                CountJobsQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.JOB, x)));

            // If none of the three types is included, the base list is returned unchanged.
            return importQueries;
        }

        // B) GET OBJECTS - 1 DB CONTACT

        public override List<ImportQuery> GetObjectsQuery()
        {
            // Mirrors CountObjectsQuery but collects the listing queries. The three added types
            // appear in the same order as in the count list.
            var importQueries = base.GetObjectsQuery();

            // Inclusion here is decided by the count type set, so a type must be included for
            // counting to be fetched as well.
            if (IncludedTypesForCount.Contains(FilterObjectType.Sequence))
                GetSequencesQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.Sequence, x)));

            // Package listing, like package counting, has no version condition.
            if (IncludedTypesForCount.Contains(FilterObjectType.Package))
                GetPackagesQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.Package, x)));

            // Below version 10 the jobs listing is left out entirely, with no query added and no
            // error raised.
            if (IncludedTypesForCount.Contains(FilterObjectType.JOB) && SynchronizeParameters.ImportDatabaseRow.DatabaseVersionUpdate.Version >= 10)
                GetJobsQuery().ForEach(x => importQueries.Add(new ImportQuery(FilterObjectType.JOB, x)));

            // The returned list may hold the base queries only, when none of the Oracle-specific
            // types is included.
            return importQueries;
        }

        // END OF AVAILABLE QUERIES for 1 DB contact

        // C) COUNT OBJECTS - MORE DB CONTACTS: "Query(): IEnumerable<string>"

        //execute by select count
        public override IEnumerable<string> CountTablesQuery()
        {
            // One row per schema and object type, counted from the objects catalog. The comments
            // outer join does not filter rows out.
            yield return $@"SELECT
    TAB.OBJECT_TYPE,
    COUNT(1) COUNT,
    TAB.OWNER SCHEMA_NAME
FROM {ObjectsPrivileges} TAB
    ,{TabCommentsPrivileges} COM
WHERE TAB.OBJECT_NAME = COM.TABLE_NAME(+)
    AND TAB.OBJECT_TYPE = 'TABLE'
    AND TAB.OWNER = COM.OWNER (+)
    AND TAB.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
GROUP BY TAB.OBJECT_TYPE, TAB.OWNER";
        }

        /// <summary>
        /// Groups by OBJECT_TYPE as well as owner, so a schema with 3 views and 2 materialized
        /// views yields two rows, one counting 3 and one counting 2, rather than a single total of
        /// 5.
        /// </summary>
        public override IEnumerable<string> CountViewsQuery()
        {
            // Returns the same three columns, OBJECT_TYPE, COUNT and SCHEMA_NAME, as every other
            // count query in this class, so all count results share one shape.
            yield return $@"SELECT
    TAB.OBJECT_TYPE,
    COUNT(1) COUNT,
    TAB.OWNER SCHEMA_NAME
FROM {ObjectsPrivileges} TAB
    ,{TabCommentsPrivileges} COM
WHERE TAB.OBJECT_NAME = COM.TABLE_NAME(+)
    AND (TAB.OBJECT_TYPE = 'VIEW' OR TAB.OBJECT_TYPE = 'MATERIALIZED VIEW')
    AND TAB.OWNER = COM.OWNER (+)
    AND TAB.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
GROUP BY TAB.OBJECT_TYPE, TAB.OWNER";
        }

        /// <summary>
        /// Same pattern as the table count, restricted to OBJECT_TYPE 'PROCEDURE'. Procedures
        /// inside packages are not separate catalog objects of this type, so they are not counted
        /// here.
        /// </summary>
        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return $@"SELECT
    TAB.OBJECT_TYPE,
    COUNT(1) COUNT,
    TAB.OWNER SCHEMA_NAME
FROM {ObjectsPrivileges} TAB
    ,{TabCommentsPrivileges} COM
WHERE TAB.OBJECT_NAME = COM.TABLE_NAME(+)
    AND TAB.OBJECT_TYPE = 'PROCEDURE'
    AND TAB.OWNER = COM.OWNER (+)
    AND TAB.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
GROUP BY TAB.OBJECT_TYPE, TAB.OWNER";
        }

        /// <summary>
        /// Same pattern restricted to standalone 'FUNCTION' objects. Rows are grouped per owner, so
        /// a schema with no functions produces no row at all rather than a zero count.
        /// </summary>
        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return $@"SELECT
    TAB.OBJECT_TYPE,
    COUNT(1) COUNT,
    TAB.OWNER SCHEMA_NAME
FROM {ObjectsPrivileges} TAB
    ,{TabCommentsPrivileges} COM
WHERE TAB.OBJECT_NAME = COM.TABLE_NAME(+)
    AND TAB.OBJECT_TYPE = 'FUNCTION'
    AND TAB.OWNER = COM.OWNER (+)
    AND TAB.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
GROUP BY TAB.OBJECT_TYPE, TAB.OWNER";
        }
        /// <summary>
        /// Only objects of type 'PACKAGE' are counted. A 'PACKAGE BODY' has a different
        /// OBJECT_TYPE, so a spec and its body count as one package. The method is virtual so a
        /// subclass can replace the SQL.
        /// </summary>
        public virtual IEnumerable<string> CountPackagesQuery()
        {
            // No name filter is applied, so the count covers every package in the listed schemas
            // even when filter rules would drop some of them from the listing.
            yield return $@"SELECT
    TAB.OBJECT_TYPE,
    COUNT(1) COUNT,
    TAB.OWNER SCHEMA_NAME
FROM {ObjectsPrivileges} TAB
    ,{TabCommentsPrivileges} COM
WHERE TAB.OBJECT_NAME = COM.TABLE_NAME(+)
    AND TAB.OBJECT_TYPE = 'PACKAGE'
    AND TAB.OWNER = COM.OWNER (+)
    AND TAB.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
GROUP BY TAB.OBJECT_TYPE, TAB.OWNER";
        }

        /// <summary>
        /// Counted from the objects catalog with type 'SEQUENCE', while GetSequencesQuery reads the
        /// sequences catalog directly. Both are scoped by the same schema list.
        /// </summary>
        public virtual IEnumerable<string> CountSequenceQuery()
        {
            yield return $@"SELECT
    OBJ.OBJECT_TYPE,
    COUNT(1) COUNT,
    OBJ.OWNER SCHEMA_NAME
FROM {ObjectsPrivileges} OBJ
    ,{TabCommentsPrivileges} COM
WHERE OBJ.OBJECT_NAME = COM.TABLE_NAME(+)
    AND OBJ.OBJECT_TYPE = 'SEQUENCE'
    AND OBJ.OWNER = COM.OWNER (+)
    AND OBJ.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
GROUP BY OBJ.OBJECT_TYPE, OBJ.OWNER";
        }

        /// <summary>
        /// Not virtual, unlike the package and sequence count methods. The schema list is joined
        /// into the SQL by string concatenation rather than interpolation, which produces the same
        /// text.
        /// </summary>
        public IEnumerable<string> CountJobsQuery()
        {
            // No object type column exists in ALL_SCHEDULER_JOBS, so the literal 'JOB' is used for
            // the type.
            yield return @"SELECT
    'JOB' OBJECT_TYPE
    , COUNT(1) COUNT
    , JOB.OWNER SCHEMA_NAME
FROM SYS.ALL_SCHEDULER_JOBS JOB
WHERE JOB.OWNER IN (" + SynchronizeParameters.SchemasListForCondition + @")
GROUP BY JOB.OWNER";
        }

        // END OF - COUNT OBJECTS - MORE DB CONTACTS

        // D) GET OBJECTS - MORE DB CONTACTS

        public override IEnumerable<string> GetTablesQuery()
        {
            // Filter strings built with "AND" are appended right after a fixed OBJECT_TYPE test
            // inside parentheses. When no filter applies the condition reduces to the type test
            // alone.
            string filterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Table, "OBJ.OWNER", "OBJ.OBJECT_NAME");

            // MODIFY_DATE is the later of the table's own DDL time and the newest DDL time among
            // its unique indexes. NVL is needed because GREATEST returns NULL when any argument is
            // NULL, so a table with no unique index would otherwise get no date. For example, a
            // table changed on day 5 with a unique index rebuilt on day 9 reports day 9; with no
            // unique index it reports day 5.
            yield return $@"SELECT DISTINCT OBJ.OBJECT_NAME AS NAME
     , OBJ.OWNER AS SCHEMA
     , 'TABLE' AS TYPE
     , OBJ.OBJECT_TYPE AS SUBTYPE
     , NULL AS DEFINITION
     , COM.COMMENTS AS DESCRIPTION
     , OBJ.CREATED AS CREATE_DATE
     , GREATEST(OBJ.LAST_DDL_TIME, NVL(IND.LAST_DDL_TIME, OBJ.LAST_DDL_TIME)) AS MODIFY_DATE
FROM {ObjectsPrivileges} OBJ
LEFT JOIN {TabCommentsPrivileges} COM
     ON OBJ.OBJECT_NAME = COM.TABLE_NAME
          AND OBJ.OWNER = COM.OWNER
LEFT JOIN (
     SELECT I.OWNER
          ,I.TABLE_NAME
          , MAX(TABIND.LAST_DDL_TIME) LAST_DDL_TIME
     FROM {ObjectsPrivileges} TABIND
     JOIN {IndexesPrivileges} I
          ON TABIND.OBJECT_NAME = I.INDEX_NAME
               AND TABIND.OWNER = I.OWNER
     WHERE TABIND.OBJECT_TYPE IN ('INDEX')
          AND I.UNIQUENESS = 'UNIQUE'
          AND TABIND.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
     GROUP BY I.OWNER
          ,I.TABLE_NAME
     ) IND
     ON OBJ.OBJECT_NAME = IND.TABLE_NAME
          AND OBJ.OWNER = IND.OWNER
WHERE OBJ.OBJECT_TYPE IN ('TABLE')
     AND OBJ.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
     AND (OBJ.OBJECT_TYPE = 'TABLE' {filterString})
ORDER BY OBJ.OBJECT_NAME";
        }

        /// <summary>
        /// Yields one statement. Its shape depends on whether the materialized view comments
        /// catalog is visible, which CheckIfHasView decides by a live database call.
        /// </summary>
        public override IEnumerable<string> GetViewsQuery()
        {
            // One View filter covers both subtypes, so a rule written for views also selects or
            // drops materialized views with matching names.
            string filterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.View, "OBJ.OWNER", "OBJ.OBJECT_NAME");
            // Picks between two view queries. The second joins the materialized view comments
            // catalog, so it is only used when that name is found in ALL_VIEWS. A null name is
            // passed as an empty string, which goes to the lookup as a bind value.
            var checkView = CheckIfHasView(MviewCommentsPrivileges ?? "");
            // In this branch the materialized view comments catalog is never named in the SQL, so
            // the statement does not rely on that view being readable.
            if (!checkView)
            {
                // DEFINITION is taken from the views catalog TEXT for views and from the
                // materialized views catalog QUERY for materialized views. Each outer join also
                // tests OBJECT_TYPE, so for any row only the matching one of the two joins can
                // supply a value.
                yield return $@"SELECT OBJ.OBJECT_NAME AS NAME
           , OBJ.OWNER AS SCHEMA
           , 'VIEW' AS TYPE
           , OBJ.OBJECT_TYPE AS SUBTYPE
           , CASE OBJ.OBJECT_TYPE 
                     WHEN 'VIEW' THEN {ViewsPrivileges}.TEXT
                     WHEN 'MATERIALIZED VIEW' THEN {MviewsPrivileges}.QUERY
                     END AS DEFINITION
           , COM.COMMENTS AS DESCRIPTION
           , OBJ.CREATED AS CREATE_DATE
           , GREATEST(OBJ.LAST_DDL_TIME, NVL(IND.LAST_DDL_TIME, OBJ.LAST_DDL_TIME)) AS MODIFY_DATE
      FROM {ObjectsPrivileges} OBJ
      LEFT JOIN {TabCommentsPrivileges} COM
           ON OBJ.OBJECT_NAME = COM.TABLE_NAME
                AND OBJ.OWNER = COM.OWNER
      LEFT JOIN (
           SELECT I.OWNER
                ,I.TABLE_NAME
                , MAX(TABIND.LAST_DDL_TIME) LAST_DDL_TIME
           FROM {ObjectsPrivileges} TABIND
           JOIN {IndexesPrivileges} I
                ON TABIND.OBJECT_NAME = I.INDEX_NAME
                     AND TABIND.OWNER = I.OWNER
           WHERE TABIND.OBJECT_TYPE IN ('INDEX')
                AND I.UNIQUENESS = 'UNIQUE'
                AND TABIND.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
           GROUP BY I.OWNER
                ,I.TABLE_NAME
           ) IND
           ON OBJ.OBJECT_NAME = IND.TABLE_NAME
                AND OBJ.OWNER = IND.OWNER
      LEFT JOIN {ViewsPrivileges}
           ON OBJ.OBJECT_NAME = {ViewsPrivileges}.VIEW_NAME
                AND OBJ.OWNER = {ViewsPrivileges}.OWNER
        AND OBJ.OBJECT_TYPE='VIEW'
LEFT JOIN {MviewsPrivileges}
           ON OBJ.OBJECT_NAME = {MviewsPrivileges}.MVIEW_NAME
                AND OBJ.OWNER = {MviewsPrivileges}.OWNER
        AND OBJ.OBJECT_TYPE='MATERIALIZED VIEW'
      WHERE OBJ.OBJECT_TYPE IN ('VIEW', 'MATERIALIZED VIEW')
           AND OBJ.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
           AND ((OBJ.OBJECT_TYPE = 'VIEW' OR OBJ.OBJECT_TYPE = 'MATERIALIZED VIEW') {filterString})
      ORDER BY OBJ.OBJECT_NAME";
            }
            else
            {
                // Same as the first variant, except that DESCRIPTION reads MVC.COMMENTS for
                // materialized views and the table comments for everything else. A materialized
                // view with no row in the materialized view comments catalog gets a NULL
                // description.
                yield return $@"SELECT OBJ.OBJECT_NAME AS NAME
           , OBJ.OWNER AS SCHEMA
           , 'VIEW' AS TYPE
           , OBJ.OBJECT_TYPE AS SUBTYPE
           , CASE OBJ.OBJECT_TYPE 
                     WHEN 'VIEW' THEN {ViewsPrivileges}.TEXT
                     WHEN 'MATERIALIZED VIEW' THEN {MviewsPrivileges}.QUERY
                     END AS DEFINITION
           , CASE OBJ.OBJECT_TYPE 
                     WHEN 'MATERIALIZED VIEW' THEN MVC.COMMENTS
                     ELSE COM.COMMENTS
                     END AS DESCRIPTION
           , OBJ.CREATED AS CREATE_DATE
           , GREATEST(OBJ.LAST_DDL_TIME, NVL(IND.LAST_DDL_TIME, OBJ.LAST_DDL_TIME)) AS MODIFY_DATE
      FROM {ObjectsPrivileges} OBJ
      LEFT JOIN {TabCommentsPrivileges} COM
           ON OBJ.OBJECT_NAME = COM.TABLE_NAME
                AND OBJ.OWNER = COM.OWNER
      LEFT JOIN {MviewCommentsPrivileges} MVC
           ON OBJ.OBJECT_NAME = MVC.MVIEW_NAME
                AND OBJ.OWNER = MVC.OWNER
      LEFT JOIN (
           SELECT I.OWNER
                ,I.TABLE_NAME
                , MAX(TABIND.LAST_DDL_TIME) LAST_DDL_TIME
           FROM {ObjectsPrivileges} TABIND
           JOIN {IndexesPrivileges} I
                ON TABIND.OBJECT_NAME = I.INDEX_NAME
                     AND TABIND.OWNER = I.OWNER
           WHERE TABIND.OBJECT_TYPE IN ('INDEX')
                AND I.UNIQUENESS = 'UNIQUE'
                AND TABIND.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
           GROUP BY I.OWNER
                ,I.TABLE_NAME
           ) IND
           ON OBJ.OBJECT_NAME = IND.TABLE_NAME
                AND OBJ.OWNER = IND.OWNER
      LEFT JOIN {ViewsPrivileges}
           ON OBJ.OBJECT_NAME = {ViewsPrivileges}.VIEW_NAME
                AND OBJ.OWNER = {ViewsPrivileges}.OWNER
        AND OBJ.OBJECT_TYPE='VIEW'
LEFT JOIN {MviewsPrivileges}
           ON OBJ.OBJECT_NAME = {MviewsPrivileges}.MVIEW_NAME
                AND OBJ.OWNER = {MviewsPrivileges}.OWNER
        AND OBJ.OBJECT_TYPE='MATERIALIZED VIEW'
      WHERE OBJ.OBJECT_TYPE IN ('VIEW', 'MATERIALIZED VIEW')
           AND OBJ.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
           AND ((OBJ.OBJECT_TYPE = 'VIEW' OR OBJ.OBJECT_TYPE = 'MATERIALIZED VIEW') {filterString})
      ORDER BY OBJ.OBJECT_NAME";
            }
        }

        /// <summary>
        /// Lists standalone procedures. TYPE is copied from OBJECT_TYPE, which the WHERE clause
        /// fixes to 'PROCEDURE', while the function and table queries write a literal. DESCRIPTION
        /// and DEFINITION are always NULL here.
        /// </summary>
        public override IEnumerable<string> GetProceduresQuery()
        {
            // Built with the StoredProcedure filter type and the OBJ aliases used in the query
            // below. An empty result leaves only the fixed type test in the parentheses.
            string filterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.StoredProcedure, "OBJ.OWNER", "OBJ.OBJECT_NAME");

            // MODIFY_DATE uses the same GREATEST and NVL expression as the tables query, joining
            // the unique index subquery by object name and owner.
            yield return $@"SELECT OBJ.OBJECT_NAME AS NAME
     , OBJ.OWNER AS SCHEMA
     , OBJ.OBJECT_TYPE AS TYPE
     , OBJ.OBJECT_TYPE AS SUBTYPE
     , NULL AS DEFINITION
     , NULL AS DESCRIPTION
     , OBJ.CREATED AS CREATE_DATE
     , GREATEST(OBJ.LAST_DDL_TIME, NVL(IND.LAST_DDL_TIME, OBJ.LAST_DDL_TIME)) AS MODIFY_DATE
FROM {ObjectsPrivileges} OBJ
LEFT JOIN (
     SELECT I.OWNER
          ,I.TABLE_NAME
          , MAX(TABIND.LAST_DDL_TIME) LAST_DDL_TIME
     FROM {ObjectsPrivileges} TABIND
     JOIN {IndexesPrivileges} I
          ON TABIND.OBJECT_NAME = I.INDEX_NAME
               AND TABIND.OWNER = I.OWNER
     WHERE TABIND.OBJECT_TYPE IN ('INDEX')
          AND I.UNIQUENESS = 'UNIQUE'
          AND TABIND.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
     GROUP BY I.OWNER
          ,I.TABLE_NAME
     ) IND
     ON OBJ.OBJECT_NAME = IND.TABLE_NAME
          AND OBJ.OWNER = IND.OWNER
WHERE OBJ.OBJECT_TYPE = 'PROCEDURE'
     AND OBJ.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
     AND (
      OBJ.OBJECT_TYPE = 'PROCEDURE' 
      {filterString})
ORDER BY OBJ.OBJECT_NAME";
        }

        /// <summary>
        /// Lists standalone functions with the literal 'FUNCTION' as TYPE and OBJECT_TYPE as
        /// SUBTYPE. Both DEFINITION and DESCRIPTION are returned as NULL.
        /// </summary>
        public override IEnumerable<string> GetFunctionsQuery()
        {
            // Filter rules for the Function type, applied to owner and object name.
            string filterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Function, "OBJ.OWNER", "OBJ.OBJECT_NAME");

            yield return $@"SELECT OBJ.OBJECT_NAME AS NAME
     , OBJ.OWNER AS SCHEMA
     , 'FUNCTION' AS TYPE
     , OBJ.OBJECT_TYPE AS SUBTYPE
     , NULL AS DEFINITION
     , NULL AS DESCRIPTION
     , OBJ.CREATED AS CREATE_DATE
     , GREATEST(OBJ.LAST_DDL_TIME, NVL(IND.LAST_DDL_TIME, OBJ.LAST_DDL_TIME)) AS MODIFY_DATE
FROM {ObjectsPrivileges} OBJ
LEFT JOIN (
     SELECT I.OWNER
          ,I.TABLE_NAME
          , MAX(TABIND.LAST_DDL_TIME) LAST_DDL_TIME
     FROM {ObjectsPrivileges} TABIND
     JOIN {IndexesPrivileges} I
          ON TABIND.OBJECT_NAME = I.INDEX_NAME
               AND TABIND.OWNER = I.OWNER
     WHERE TABIND.OBJECT_TYPE IN ('INDEX')
          AND I.UNIQUENESS = 'UNIQUE'
          AND TABIND.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
     GROUP BY I.OWNER
          ,I.TABLE_NAME
     ) IND
     ON OBJ.OBJECT_NAME = IND.TABLE_NAME
          AND OBJ.OWNER = IND.OWNER
WHERE OBJ.OBJECT_TYPE IN ('FUNCTION')
     AND OBJ.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
     AND (OBJ.OBJECT_TYPE = 'FUNCTION' {filterString})
ORDER BY OBJ.OBJECT_NAME";
        }

        /// <summary>
        /// Lists package specifications only, since the WHERE clause keeps OBJECT_TYPE 'PACKAGE'
        /// and leaves out 'PACKAGE BODY'. The method is virtual so a subclass can replace the SQL.
        /// </summary>
        public virtual IEnumerable<string> GetPackagesQuery()
        {
            // The filter text is placed on its own line inside the parentheses after the type
            // test, which gives the same condition as the single-line form in the other queries.
            string f = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Package, "OBJ.OWNER", "OBJ.OBJECT_NAME");

            yield return $@"SELECT OBJ.OBJECT_NAME AS NAME
     , OBJ.OWNER AS SCHEMA
     , OBJ.OBJECT_TYPE AS TYPE
     , OBJ.OBJECT_TYPE AS SUBTYPE
     , NULL AS DEFINITION
     , NULL AS DESCRIPTION
     , OBJ.CREATED AS CREATE_DATE
     , GREATEST(OBJ.LAST_DDL_TIME, NVL(IND.LAST_DDL_TIME, OBJ.LAST_DDL_TIME)) AS MODIFY_DATE
FROM {ObjectsPrivileges} OBJ
LEFT JOIN (
     SELECT I.OWNER
          ,I.TABLE_NAME
          , MAX(TABIND.LAST_DDL_TIME) LAST_DDL_TIME
     FROM {ObjectsPrivileges} TABIND
     JOIN {IndexesPrivileges} I
          ON TABIND.OBJECT_NAME = I.INDEX_NAME
               AND TABIND.OWNER = I.OWNER
     WHERE TABIND.OBJECT_TYPE IN ('INDEX')
          AND I.UNIQUENESS = 'UNIQUE'
          AND TABIND.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
     GROUP BY I.OWNER
          ,I.TABLE_NAME
     ) IND
     ON OBJ.OBJECT_NAME = IND.TABLE_NAME
          AND OBJ.OWNER = IND.OWNER
WHERE OBJ.OBJECT_TYPE = 'PACKAGE'
     AND OBJ.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
     AND (OBJ.OBJECT_TYPE = 'PACKAGE' 
      {f})
ORDER BY OBJ.OBJECT_NAME";
        }

        /// <summary>
        /// Reads the sequences catalog and fixed ALL_ object and comment catalogs, not the
        /// privilege-resolved names. The WHERE test on OBJ.OBJECT_TYPE keeps only sequences that
        /// have a matching row in ALL_OBJECTS, even though that join is written as LEFT.
        /// </summary>
        public virtual IEnumerable<string> GetSequencesQuery()
        {
            // Uses OBJ.OWNER and OBJ.OBJECT_NAME, which equal the sequence owner and name through
            // the join. When no rule applies the string adds nothing, and the query ends at the
            // schema list condition.
            string f = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.Sequence, "OBJ.OWNER", "OBJ.OBJECT_NAME");
            // The sequence filter is appended after the WHERE clause, outside any parentheses.
            yield return @"SELECT
    SEQ.SEQUENCE_NAME AS NAME,
    SEQ.SEQUENCE_OWNER AS SCHEMA,
    'SEQUENCE' AS TYPE,
    'SEQUENCE' AS SUBTYPE,
    NULL AS DEFINITION,
    COM.COMMENTS AS DESCRIPTION,
    OBJ.CREATED AS CREATE_DATE,
    OBJ.LAST_DDL_TIME AS MODIFY_DATE
FROM all_sequences SEQ
LEFT JOIN ALL_OBJECTS OBJ
    ON SEQ.SEQUENCE_OWNER = OBJ.OWNER
    AND SEQ.SEQUENCE_NAME = OBJ.OBJECT_NAME
LEFT JOIN ALL_TAB_COMMENTS COM
    ON OBJ.OBJECT_NAME = COM.TABLE_NAME
    AND OBJ.OWNER = COM.OWNER
WHERE OBJ.OBJECT_TYPE = 'SEQUENCE'
    AND SEQ.SEQUENCE_OWNER IN (" + SynchronizeParameters.SchemasListForCondition + @")
    " + f;
        }

        /// <summary>
        /// Lists scheduler jobs with JOB_ACTION as DEFINITION and the job's own COMMENTS as
        /// DESCRIPTION. Creation and change dates come from the objects catalog row with the same
        /// owner and name. Like CountJobsQuery, it is not virtual.
        /// </summary>
        public IEnumerable<string> GetJobsQuery()
        {
            // Filter rules for the JOB type, applied to the scheduler job's owner and job name
            // rather than the objects catalog columns.
            string f = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectType.JOB, "JOB.OWNER", "JOB.JOB_NAME");

            // The custom job columns are inserted between MODIFY_DATE and FROM. Each generated
            // line therefore begins with its own comma.
            yield return $@"SELECT JOB.JOB_NAME AS NAME
     , JOB.OWNER AS SCHEMA
     , 'JOB' AS TYPE
     , 'JOB' AS SUBTYPE
     , JOB.JOB_ACTION AS DEFINITION
     , JOB.COMMENTS AS DESCRIPTION
     , OBJ.CREATED AS CREATE_DATE
     , OBJ.LAST_DDL_TIME AS MODIFY_DATE
     {GetEpSelectForJobs()}
FROM sys.all_scheduler_jobs JOB
LEFT JOIN all_objects OBJ
  ON OBJ.OWNER = JOB.OWNER AND OBJ.OBJECT_NAME = JOB.JOB_NAME
WHERE OBJ.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
     AND (OBJ.OBJECT_TYPE = 'JOB'
     {f})
ORDER BY OBJ.OBJECT_NAME";
        }

        //COLUMNS
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            // The method always yields two statements: the object columns query for the detected
            // version, then one pseudo-column per sequence. Each sequence gets a computed NUMBER
            // column named Nextval whose formula is assembled from the sequence settings. For
            // last_number 21, increment 1, the default maximum of 28 nines, minimum 1, and no
            // cycle or order flag, the formula is " START WITH 21 INCREMENT BY 1;".
            string tableFilterString = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables,
                   FilterObjectType.Table, "COL.OWNER", "COL.TABLE_NAME");

            // Filters views and materialized views. It is applied to every object that is not a
            // TABLE.
            string viewFilterString = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables,
                   FilterObjectType.View, "COL.OWNER", "COL.TABLE_NAME");

            // From version 12 the columns come straight from TAB_COLS, with USER_GENERATED = 'YES'
            // dropping system-generated hidden columns. Older versions take TAB_COLUMNS and join
            // TAB_COLS only for the VIRTUAL_COLUMN flag.
            if (SynchronizeParameters.ImportDatabaseRow.DatabaseVersionUpdate.Version >= 12)
            {
                // TABLE_TYPE reports materialized views as 'VIEW', so callers see only TABLE or
                // VIEW. For a virtual column, DATA_DEFAULT holds its expression, so it moves from
                // DEFAULT_VALUE to COMPUTED_FORMULA. For example, a virtual column defined as A*2
                // gives IS_COMPUTED 1, DEFAULT_VALUE NULL and COMPUTED_FORMULA A*2.
                yield return $@"SELECT 
    COL.OWNER AS DATABASE_NAME,
    COL.TABLE_NAME AS TABLE_NAME,
    COL.OWNER AS TABLE_SCHEMA,
    COL.COLUMN_NAME AS NAME,
    COL.COLUMN_ID AS POSITION,
    COM.COMMENTS AS DESCRIPTION,
    COL.DATA_TYPE AS DATATYPE,
    NULL AS CONSTRAINT_TYPE,
    CASE 
        WHEN COL.NULLABLE = 'Y' THEN 1
        ELSE 0
    END AS NULLABLE,
    CASE 
        WHEN COL.VIRTUAL_COLUMN = 'YES' THEN NULL
        ELSE COL.DATA_DEFAULT
    END AS DEFAULT_VALUE,
    0 AS IS_IDENTITY,
    CASE 
        WHEN COL.VIRTUAL_COLUMN = 'YES' THEN 1
        ELSE 0
    END AS IS_COMPUTED,
    CASE 
        WHEN COL.VIRTUAL_COLUMN = 'YES' THEN COL.DATA_DEFAULT
        ELSE NULL
    END AS COMPUTED_FORMULA,
    {QueryDataTypes.GetQueryForDataLength(SynchronizeParameters.Type,"COL.")},
    CASE
        WHEN OBJ.OBJECT_TYPE = 'MATERIALIZED VIEW' THEN 'VIEW'
        ELSE OBJ.OBJECT_TYPE
    END AS TABLE_TYPE
FROM {TabColsPrivileges} COL
INNER JOIN {ObjectsPrivileges}  OBJ
    ON COL.OWNER = OBJ.OWNER
    AND COL.TABLE_NAME = OBJ.OBJECT_NAME
    AND OBJ.OBJECT_TYPE IN ('TABLE', 'VIEW', 'MATERIALIZED VIEW')
    AND COL.USER_GENERATED = 'YES'
    AND COL.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
    AND ((OBJ.OBJECT_TYPE='TABLE' {tableFilterString}) OR (OBJ.OBJECT_TYPE<>'TABLE' {viewFilterString}))
LEFT JOIN (SELECT DISTINCT TABLE_NAME, COLUMN_NAME, OWNER, COMMENTS FROM {ColCommentsPrivileges}) COM
    ON COL.TABLE_NAME = COM.TABLE_NAME
    AND COL.COLUMN_NAME = COM.COLUMN_NAME
    AND COL.OWNER = COM.OWNER";
            }
            else
            {
                // Column comments are joined with INNER JOIN here, so only columns that have a row
                // in the comments catalog are returned. The WHERE clause repeats the join
                // conditions, which does not change the result. TAB_COLS is joined only for
                // VIRTUAL_COLUMN, which maps values the same way as in the version 12 query.
                yield return $@"SELECT
    COL.OWNER AS DATABASE_NAME,
    COL.TABLE_NAME AS TABLE_NAME,
    COL.OWNER AS TABLE_SCHEMA,
    COL.COLUMN_NAME AS NAME,
    COL.COLUMN_ID AS POSITION,
    COM.COMMENTS AS DESCRIPTION,
    COL.DATA_TYPE AS DATATYPE,
    NULL AS CONSTRAINT_TYPE,
    CASE 
        WHEN COL.NULLABLE = 'Y' THEN 1
        ELSE 0
    END AS NULLABLE,
    CASE 
        WHEN TAB_COLS.VIRTUAL_COLUMN = 'YES' THEN NULL
        ELSE COL.DATA_DEFAULT
    END AS DEFAULT_VALUE,
    0 AS IS_IDENTITY,
    CASE 
        WHEN TAB_COLS.VIRTUAL_COLUMN = 'YES' THEN 1
        ELSE 0
    END AS IS_COMPUTED,
    CASE 
        WHEN TAB_COLS.VIRTUAL_COLUMN = 'YES' THEN COL.DATA_DEFAULT
        ELSE NULL
    END AS COMPUTED_FORMULA,
    {QueryDataTypes.GetQueryForDataLength(SynchronizeParameters.Type,"COL.")},
    CASE
        WHEN OBJ.OBJECT_TYPE = 'MATERIALIZED VIEW' THEN 'VIEW'
        ELSE OBJ.OBJECT_TYPE
    END AS TABLE_TYPE
FROM {TabColumnsPrivileges} COL
INNER JOIN (SELECT DISTINCT TABLE_NAME, COLUMN_NAME, OWNER, COMMENTS FROM {ColCommentsPrivileges}) COM
    ON COL.TABLE_NAME = COM.TABLE_NAME
    AND COL.COLUMN_NAME = COM.COLUMN_NAME
    AND COL.OWNER = COM.OWNER
INNER JOIN {TabColsPrivileges} TAB_COLS
    ON COL.TABLE_NAME = TAB_COLS.TABLE_NAME
    AND COL.COLUMN_NAME = TAB_COLS.COLUMN_NAME
    AND COL.OWNER = TAB_COLS.OWNER
INNER JOIN {ObjectsPrivileges} OBJ
    ON COL.OWNER = OBJ.OWNER
    AND COL.TABLE_NAME = OBJ.OBJECT_NAME
    AND OBJ.OBJECT_TYPE IN ('TABLE', 'VIEW', 'MATERIALIZED VIEW')
WHERE COL.TABLE_NAME = COM.TABLE_NAME
    AND COL.COLUMN_NAME = COM.COLUMN_NAME
    AND COL.OWNER = COM.OWNER
    AND COL.TABLE_NAME = TAB_COLS.TABLE_NAME
    AND COL.COLUMN_NAME = TAB_COLS.COLUMN_NAME
    AND COL.OWNER = TAB_COLS.OWNER
    AND COL.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
    AND ((OBJ.OBJECT_TYPE='TABLE' {tableFilterString}) OR (OBJ.OBJECT_TYPE<>'TABLE' {viewFilterString}))";
            }

            //sequences
            yield return @"SELECT
    SEQ.SEQUENCE_OWNER AS DATABASE_NAME,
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
    all_sequences SEQ
WHERE SEQ.SEQUENCE_OWNER IN (" + SynchronizeParameters.SchemasListForCondition + ")";
        }

        //DEPENDENCIES
        public override IEnumerable<string> DependenciesQuery()
        {
            // Filter text for the referencing side, using the owner, name and type columns of the
            // dependencies catalog. The fourth argument names the type column on the opposite end.
            string whereReferencing = SynchronizeParameters.Filter.GetFilterStringForDependencies("OWNER", "NAME", "TYPE", "REFERENCED_TYPE");
            // Filter text for the referenced side, with the column roles swapped relative to
            // whereReferencing.
            string whereRelferenced = SynchronizeParameters.Filter.GetFilterStringForDependencies("REFERENCED_OWNER", "REFERENCED_NAME", "REFERENCED_TYPE", "TYPE");
            // Filters are built for both ends of a dependency and then combined, so rules can
            // apply to the referencing object as well as the referenced one.
            string additionalFilterString = ImportFilter.FilterRulesCollection.CombineDependenciesFilter(whereReferencing, whereRelferenced);

            // Both type columns fold 'MATERIALIZED VIEW' into 'VIEW' and 'PACKAGE BODY' into
            // 'PACKAGE', so after DISTINCT a spec and its body that make the same reference can
            // collapse into one row. Local references take the upper-cased host as server, while
            // references through a database link keep the link name. The host text is placed
            // inside a SQL string literal.
            yield return $@"SELECT DISTINCT
    CASE TYPE
        WHEN 'MATERIALIZED VIEW' THEN 'VIEW'
        WHEN 'PACKAGE'  THEN 'PACKAGE'
        WHEN 'PACKAGE BODY'  THEN 'PACKAGE'
        ELSE TYPE
    END AS referencing_type,
    '{SynchronizeParameters.Host.ToUpper()}' as referencing_server,
    OWNER AS referencing_schema_name,
    OWNER as referencing_database_name,
    NAME AS referencing_entity_name,
    NVL(REFERENCED_LINK_NAME, '{SynchronizeParameters.Host.ToUpper()}') as referenced_server,
    REFERENCED_OWNER as referenced_database_name,
    REFERENCED_OWNER as referenced_schema_name,
    CASE REFERENCED_TYPE
        WHEN 'MATERIALIZED VIEW' THEN 'VIEW'
        WHEN 'PACKAGE'  THEN 'PACKAGE'
        WHEN 'PACKAGE BODY'  THEN 'PACKAGE'
        ELSE REFERENCED_TYPE
    END as referenced_type,
    REFERENCED_NAME as referenced_entity_name,
    0 as is_caller_dependent,
    0 as is_ambiguous,
    DEPENDENCY_TYPE as dependency_type
FROM 
    {DependenciesPrivileges} 
WHERE OWNER IN ({SynchronizeParameters.SchemasListForCondition})
    AND TYPE IN ('TABLE', 'VIEW', 'MATERIALIZED VIEW', 'FUNCTION', 'PROCEDURE', 'TRIGGER', 'PACKAGE', 'PACKAGE BODY')
    AND REFERENCED_TYPE IN ('TABLE', 'VIEW', 'MATERIALIZED VIEW', 'FUNCTION', 'PROCEDURE', 'TRIGGER', 'PACKAGE', 'PACKAGE BODY')
    AND NAME IS NOT NULL
    AND REFERENCED_NAME IS NOT NULL
    {additionalFilterString}";
        }

        //PARAMETERS
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            // Parameter filters reuse the procedure and function rules, read on the argument's
            // owner and object name.
            string filterStringProcedures = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForProcedures,
                FilterObjectType.StoredProcedure, "A.OWNER", "A.OBJECT_NAME");

            // Kept separate from the procedure filter because each is paired with its own
            // OBJECT_TYPE test below.
            string filterStringFunctions = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForProcedures,
                FilterObjectType.Function, "A.OWNER", "A.OBJECT_NAME");

            // DATA_LEVEL = 0 keeps only top-level arguments, not the nested attribute rows that
            // ALL_ARGUMENTS lists for composite types. The join to the objects catalog by
            // OBJECT_ID supplies OBJECT_TYPE, so each filter applies only to its own kind of
            // object.
            yield return
            $@"SELECT
    A.OWNER AS DATABASE_NAME,
    A.OBJECT_NAME AS PROCEDURE_NAME,
    A.OWNER AS PROCEDURE_SCHEMA,
    A.ARGUMENT_NAME AS NAME,
    A.POSITION AS POSITION,
    A.IN_OUT AS PARAMETER_MODE,
    A.DATA_TYPE AS DATATYPE,
    {QueryDataTypes.GetQueryForDataLength(SynchronizeParameters.Type)},
    NULL AS DESCRIPTION
FROM {ArgumentsPrivileges} A
INNER JOIN {ObjectsPrivileges} O ON O.OBJECT_ID = A.OBJECT_ID
WHERE DATA_LEVEL = 0 
    AND PACKAGE_NAME IS NULL  --Parameters that are not in package only.
    AND ((O.OBJECT_TYPE='FUNCTION' 
        {filterStringFunctions}) 
    OR (O.OBJECT_TYPE='PROCEDURE' 
        {filterStringProcedures}))
    AND A.OWNER IN ({SynchronizeParameters.SchemasListForCondition})";

            // Job arguments are read only from version 10, the same threshold used for counting
            // and listing jobs. Below it, just the procedure and function parameter statement is
            // yielded.
            if (SynchronizeParameters.ImportDatabaseRow.DatabaseVersionUpdate.Version >= 10)
            {
                // The job filter is read on the job arguments catalog's owner and JOB_NAME.
                string filterStringJobs = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForProcedures,
                    FilterObjectType.JOB, "P.OWNER", "P.JOB_NAME");

                // NAME falls back to the position text when the argument is unnamed, so an unnamed
                // argument at position 2 is reported as "2". PARAMETER_MODE is IN when
                // OUT_ARGUMENT is NULL or 'FALSE' and OUT for any other value. DATA_LENGTH and
                // DESCRIPTION are always NULL. The job filter is appended after the schema
                // condition.
                yield return @"SELECT 
    P.OWNER AS DATABASE_NAME,
    P.JOB_NAME AS PROCEDURE_NAME,
    P.OWNER AS PROCEDURE_SCHEMA,
    COALESCE(P.ARGUMENT_NAME, TO_CHAR(P.ARGUMENT_POSITION)) AS NAME,
    P.ARGUMENT_POSITION AS POSITION,
    CASE
        WHEN P.OUT_ARGUMENT IS NULL OR P.OUT_ARGUMENT = 'FALSE' THEN 'IN'
        ELSE 'OUT'
    END AS PARAMETER_MODE,
    P.ARGUMENT_TYPE AS DATATYPE,
    NULL AS DATA_LENGTH,
    NULL AS DESCRIPTION
FROM
    ALL_SCHEDULER_JOB_ARGS P
WHERE
    P.OWNER IN (" + SynchronizeParameters.SchemasListForCondition + @")
    " + filterStringJobs;
            }
        }

        //RELATIONS
        public override IEnumerable<string> RelationsQuery()
        {
            // Built without a leading connector so that CombineRelationsFilter can join the
            // referenced side and the foreign key side itself.
            string filterStringConstraint = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables,
                FilterObjectType.Table, "C.OWNER", "C.TABLE_NAME");
            // The foreign key side is prefixed with "OR" so CombineRelationsFilter can join it to
            // the referenced side built above.
            string filterStringConstraint2 = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables,
                FilterObjectType.Table, "B.OWNER", "B.TABLE_NAME");
            // The combined text is appended after the scope condition using the "AND" connector
            // passed here.
            string additionalFilter = ImportFilter.FilterRulesCollection.CombineRelationsFilter(filterStringConstraint, filterStringConstraint2, "AND");

            // A holds foreign key constraints of type 'R', B holds their columns and C the columns
            // of the referenced key. Matching B.POSITION to C.POSITION pairs composite keys column
            // by column, so a key (X, Y) referencing (P, Q) gives the rows X to P and Y to Q. A
            // relation is kept when either end's owner is in the schema list. UPDATE_RULE is
            // always NULL.
            yield return
                $@"SELECT
    A.CONSTRAINT_NAME AS NAME,
    B.OWNER AS FK_TABLE_DATABASE_NAME,
    B.TABLE_NAME AS FK_TABLE_NAME,
    {SynchronizeParameters.HasMultipleSchemasForCondition} AS FK_DATABASE_MULTIPLE_SCHEMAS,
    B.OWNER AS FK_TABLE_SCHEMA,
    B.COLUMN_NAME AS FK_COLUMN,
    B.POSITION AS ORDINAL_POSITION,
    C.OWNER AS REF_TABLE_DATABASE_NAME,
    {SynchronizeParameters.HasMultipleSchemasForCondition} AS REF_DATABASE_MULTIPLE_SCHEMAS,
    C.TABLE_NAME AS REF_TABLE_NAME,
    C.OWNER AS REF_TABLE_SCHEMA,
    C.COLUMN_NAME AS REF_COLUMN,
    NULL AS DESCRIPTION,
    NULL AS UPDATE_RULE,
    A.DELETE_RULE
FROM
    {ConsColumnsPrivileges} B,
    {ConsColumnsPrivileges} C,
    {ConstraintsPrivileges} A
WHERE B.CONSTRAINT_NAME = A.CONSTRAINT_NAME
    AND A.OWNER           = B.OWNER
    AND B.POSITION        = C.POSITION
    AND C.CONSTRAINT_NAME = A.R_CONSTRAINT_NAME
    AND C.OWNER           = A.R_OWNER
    AND A.CONSTRAINT_TYPE = 'R'
    AND (B.OWNER IN ({SynchronizeParameters.SchemasListForCondition}) 
        OR C.OWNER IN ({SynchronizeParameters.SchemasListForCondition})) 
    {additionalFilter}";
        }


        //TRIGGERS
        public override IEnumerable<string> TriggersQuery()
        {
            // The rules are Table rules, read on the trigger's base table owner and name, so
            // triggers follow the filtering of their tables.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables,
                FilterObjectType.Table, "TR.OWNER", "TR.TABLE_NAME");
            // The event flags use substring matching, so an event of 'INSERT OR UPDATE' sets both
            // ISINSERT and ISUPDATE. A TRIGGER_TYPE outside the listed values sets all three
            // timing flags to 0. DISABLED is 0 only for status 'ENABLED'. The NOT NULL test on
            // TABLE_NAME keeps only triggers that have a base object name.
            yield return
            $@"SELECT
    'TR' AS TYPE,
    TR.TRIGGER_NAME AS TRIGGER_NAME,
    TR.OWNER AS TABLE_SCHEMA,
    TR.TABLE_NAME AS TABLE_NAME,
    TR.OWNER AS TABLE_SCHEMA,
    TR.OWNER AS DATABASE_NAME,
    CASE
        WHEN TR.TRIGGERING_EVENT LIKE '%UPDATE%' THEN 1
        ELSE 0
    END AS ISUPDATE,
    CASE
        WHEN TR.TRIGGERING_EVENT LIKE '%DELETE%' THEN 1
        ELSE 0
    END AS ISDELETE,
    CASE
        WHEN TR.TRIGGERING_EVENT LIKE '%INSERT%' THEN 1
        ELSE 0
    END AS ISINSERT,
    CASE
        WHEN TR.TRIGGER_TYPE IN ('BEFORE STATEMENT','BEFORE EACH ROW') THEN 1
        ELSE 0
    END AS ISBEFORE,
    CASE
        WHEN TR.TRIGGER_TYPE IN ('AFTER STATEMENT','AFTER EACH ROW') THEN 1
        ELSE 0
    END AS ISAFTER,
    CASE
        WHEN TR.TRIGGER_TYPE = 'INSTEAD OF' THEN 1
        ELSE 0
    END AS ISINSTEADOF,
    CASE
        TR.STATUS WHEN 'ENABLED' THEN 0
        ELSE 1
    END AS DISABLED,
    NULL AS DEFINITION,
    NULL AS DESCRIPTION
FROM {TriggersPrivileges} TR
WHERE TR.TABLE_NAME IS NOT NULL
    AND TR.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
{filter}";
        }

        /// <summary>
        /// Yields two statements whose columns are aligned, so the caller can read both alike. The
        /// first covers enabled or index-backed keys, and the second covers disabled primary and
        /// unique keys.
        /// </summary>
        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            // Filter rules for tables, read on the index owner and table name used by the first
            // statement.
            string firstFilter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables,
                FilterObjectType.Table, "I.OWNER", "I.TABLE_NAME");
            // The same table rules, read on the constraint's owner and table name for the second
            // statement.
            string secondFilter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables,
                 FilterObjectType.Table, "CON.OWNER", "CON.TABLE_NAME");

            // First result set: indexes that are unique or that back a constraint. A unique index
            // with no constraint is reported under the index name with type 'U'. COLUMN_NAME_EXP
            // carries the expression for function-based index columns.
            yield return $@"SELECT
    I.OWNER  AS DATABASE_NAME,
    I.TABLE_NAME  AS TABLE_NAME,
    I.OWNER AS TABLE_SCHEMA,
    IC.DESCEND,
    AIE.COLUMN_EXPRESSION  AS COLUMN_NAME_EXP,
    IC.COLUMN_NAME  AS COLUMN_NAME,
    NVL(CN.CONSTRAINT_NAME, I.INDEX_NAME)  AS NAME,
    NVL(CN.CONSTRAINT_TYPE, 'U') AS TYPE,
    IC.COLUMN_POSITION AS COLUMN_ORDINAL,
    NULL AS DESCRIPTION,
    0 AS DISABLED
FROM {IndexesPrivileges} I
JOIN {IndColumnsPrivileges} IC
    ON I.INDEX_NAME = IC.INDEX_NAME
    AND I.OWNER = IC.INDEX_OWNER
    AND I.TABLE_NAME = IC.TABLE_NAME
LEFT JOIN {ConstraintsPrivileges} CN  ON CN.INDEX_NAME = I.INDEX_NAME
    AND CN.INDEX_OWNER = I.OWNER
LEFT JOIN {IndExpressionsPrivileges} AIE
    ON IC.INDEX_NAME = AIE.INDEX_NAME
    AND IC.INDEX_OWNER = AIE.INDEX_OWNER
    AND IC.COLUMN_POSITION = AIE.COLUMN_POSITION
WHERE (I.UNIQUENESS = 'UNIQUE' OR CN.STATUS IS NOT NULL)
    AND I.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
    {firstFilter}";

            // Second result set: disabled primary and unique keys, listed from their constraint
            // columns and flagged DISABLED = 1.
            yield return $@"SELECT
    CON.OWNER  AS DATABASE_NAME,
    CON.TABLE_NAME  AS TABLE_NAME,
    CON.OWNER AS TABLE_SCHEMA,
    NULL AS DESCEND,
    NULL  AS COLUMN_NAME_EXP,
    COL.COLUMN_NAME  AS COLUMN_NAME,
    CON.CONSTRAINT_NAME AS NAME,
    CON.CONSTRAINT_TYPE AS TYPE,
    COL.POSITION AS COLUMN_ORDINAL,
    NULL AS DESCRIPTION,
    1 AS DISABLED
FROM {ConstraintsPrivileges} CON
INNER JOIN {ConsColumnsPrivileges} COL
    ON  CON.CONSTRAINT_NAME = COL.CONSTRAINT_NAME
    AND CON.OWNER = COL.OWNER
WHERE CON.STATUS = 'DISABLED' AND CON.CONSTRAINT_TYPE IN ('P','U')
    AND CON.OWNER IN ({SynchronizeParameters.SchemasListForCondition})
    {secondFilter}";
        }

        // END OF - GET OBJECTS - MORE DB CONTACTS

        //end of queries
        #region Helpers
        private string GetEpSelectForJobs()
        {
            // The null-conditional operators give null arrays when there is no program objects
            // custom field list. GetEpForJobs treats a null array as having no entries.
            var customFields = SynchronizeParameters.ObjectsCustomFields.ProgramObjectsCustomFields
                ?.Select(x => x.FieldName)?.ToArray();
            // Built from the same list in the same order as customFields, so index i in both
            // arrays refers to the same custom field.
            var extended_properties = SynchronizeParameters.ObjectsCustomFields.ProgramObjectsCustomFields?.Select(x => x.ExtendedPropertyForQueries)?.ToArray();
            // The returned text is spliced into the jobs select, so every column it adds must be
            // valid against the JOB alias.
            return GetEpForJobs(customFields, extended_properties);
        }

        /// <summary>
        /// Builds extra select columns for job custom fields. fields and eps are read in parallel
        /// by index. The loop stops at the first index eps does not cover, and skips entries that
        /// are empty or lack the "(for jobs)" marker.
        /// </summary>
        private string GetEpForJobs(string[] fields, string[] eps)
        {
            // The loop length comes from fields alone, and a null fields array gives zero passes.
            // eps is bounds-checked inside the loop instead.
            int n = fields?.Length ?? 0;
            // Collects the generated select lines, each ending in a line break.
            StringBuilder query = new StringBuilder();
            // The leading newline separates the generated columns from MODIFY_DATE in the jobs
            // query. When nothing matches, the method returns just that newline and the select is
            // unchanged.
            query.AppendLine();
            // Walks the fields by index, pairing each with the extended property text at the same
            // position.
            for (int i = 0; i < n; ++i)
            {
                // Stops the whole loop rather than skipping, so if eps is shorter than fields, the
                // remaining fields get no column.
                if (eps == null || eps.Length <= i)
                    break;

                // The "(for jobs)" marker is also matched with case-sensitive Contains, so an
                // entry without that exact text is skipped.
                if (String.IsNullOrEmpty(eps[i]) || eps[i].Contains("(for jobs)") == false)
                    continue;

                // The field name becomes a double-quoted alias, so Oracle keeps its exact case as
                // the column name in the result.
                var name = fields[i];
                // The checks run in a fixed order: job class, then job type, then enabled. A
                // property text that contains more than one of these phrases maps to the first
                // match. Each emitted line starts with a comma because it follows the last fixed
                // column of the jobs select.
                if (eps[i].Contains(JOB_CLASS))
                    query.AppendLine($",JOB.job_class AS \"{name}\"");
                else if (eps[i].Contains(JOB_TYPE))
                    query.AppendLine($",JOB.job_type AS \"{name}\"");
                else if (eps[i].Contains(IS_ENABLED))
                    query.AppendLine($",CASE WHEN JOB.enabled = 'TRUE' THEN 'Enabled' ELSE 'Disabled' END AS \"{name}\"");
            }
            // With fields ["Class", "Note"] and eps ["job class (for jobs)", "text"], the result
            // is a newline followed by the line ,JOB.job_class AS "Class". The second entry lacks
            // the marker and adds nothing.
            return query.ToString();
        }

        /// <summary>
        /// Reports whether a view with the given name is visible to the connected user in
        /// ALL_VIEWS. The match is exact on VIEW_NAME, so the name must be in the case the catalog
        /// stores.
        /// </summary>
        protected virtual bool CheckIfHasView(string viewName)
        {
            // The view name is bound as the :viewName parameter rather than spliced into the SQL.
            // The command runs right away, on the synchronize connection, whenever the views query
            // is enumerated.
            var viewCommand = CommandsWithTimeout.Oracle("SELECT COUNT(*) FROM ALL_VIEWS WHERE VIEW_NAME = :viewName", SynchronizeParameters.Connection);
            // Created from the command so its type matches the Oracle provider in use.
            var viewNameParameter = viewCommand.CreateParameter();
            // The name is written without the colon. The SQL text refers to the same parameter as
            // :viewName.
            viewNameParameter.ParameterName = "viewName";
            // The value is passed exactly as given. GetViewsQuery supplies an empty string when
            // the catalog name is null.
            viewNameParameter.Value = viewName;
            // The parameter must be added before ExecuteScalar runs, or the :viewName placeholder
            // has no value bound to it.
            viewCommand.Parameters.Add(viewNameParameter);
            // Only an int result counts. Any other result type, or null, is treated as zero, so
            // the method returns false and the caller uses the query without materialized view
            // comments.
            return (viewCommand.ExecuteScalar() as int?).GetValueOrDefault() > 0;
        }
        #endregion

        #region Privileges
        /// <summary>
        /// Each property asks PrivilegesHelper once and caches the name. An empty or null result is
        /// not cached, so the helper is asked again on the next read.
        /// </summary>
        public string ConstraintsPrivileges
        {
            // Reading this property may call the helper. The name is cached only once a non-empty
            // value has been returned.
            get
            {
                // Used by the relations and unique constraints queries.
                if (string.IsNullOrEmpty(constraintsPrivileges))
                    constraintsPrivileges = privilegesHelper.GetName("CONSTRAINTS");
                return constraintsPrivileges;
            }
        }
        /// <summary>
        /// Used by the relations query for both sides of a foreign key, and by the disabled key
        /// part of the unique constraints query.
        /// </summary>
        public string ConsColumnsPrivileges
        {
            get
            {
                // Resolved under the key "CONS_COLUMNS".
                if (string.IsNullOrEmpty(consColumnsPrivileges))
                    consColumnsPrivileges = privilegesHelper.GetName("CONS_COLUMNS");
                return consColumnsPrivileges;
            }
        }
        /// <summary>
        /// Used only by the first unique constraints statement, to fetch the expressions of
        /// function-based index columns.
        /// </summary>
        public string IndExpressionsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(indExpressionsPrivileges))
                    indExpressionsPrivileges = privilegesHelper.GetName("IND_EXPRESSIONS");
                return indExpressionsPrivileges;
            }
        }
        /// <summary>
        /// Used only by the first unique constraints statement, to list the columns of each index.
        /// </summary>
        public string IndColumnsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(indColumnsPrivileges))
                    indColumnsPrivileges = privilegesHelper.GetName("IND_COLUMNS");
                return indColumnsPrivileges;
            }
        }
        /// <summary>
        /// Used in the unique index subquery that gives MODIFY_DATE in the table, view, procedure,
        /// function and package listings, and in the unique constraints query.
        /// </summary>
        public string IndexesPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(indexesPrivileges))
                    indexesPrivileges = privilegesHelper.GetName("INDEXES");
                return indexesPrivileges;
            }
        }
        /// <summary>
        /// Used only by the triggers query.
        /// </summary>
        public string TriggersPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(triggersPrivileges))
                    triggersPrivileges = privilegesHelper.GetName("TRIGGERS");
                return triggersPrivileges;
            }
        }
        /// <summary>
        /// Used only by the parameters query for procedures and functions. Job arguments are read
        /// from a fixed catalog name.
        /// </summary>
        public string ArgumentsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(argumentsPrivileges))
                    argumentsPrivileges = privilegesHelper.GetName("ARGUMENTS");
                return argumentsPrivileges;
            }
        }
        /// <summary>
        /// The most widely used name. It appears in every count query except the jobs count, in all
        /// listings except sequences and jobs, and in the columns and parameters queries.
        /// </summary>
        public string ObjectsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(objectsPrivileges))
                    objectsPrivileges = privilegesHelper.GetName("OBJECTS");
                return objectsPrivileges;
            }
        }
        /// <summary>
        /// Used by both columns query variants. From version 12 it is the main source, and before
        /// that it supplies only the virtual column flag.
        /// </summary>
        public string TabColsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(tabColsPrivileges))
                    tabColsPrivileges = privilegesHelper.GetName("TAB_COLS");
                return tabColsPrivileges;
            }
        }
        /// <summary>
        /// Used by both columns query variants. In the older variant it is joined with INNER JOIN,
        /// so it decides which columns are returned.
        /// </summary>
        public string ColCommentsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(colCommentsPrivileges))
                    colCommentsPrivileges = privilegesHelper.GetName("COL_COMMENTS");
                return colCommentsPrivileges;
            }
        }
        /// <summary>
        /// Read only by the columns query for versions below 12.
        /// </summary>
        public string TabColumnsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(tabColumnsPrivileges))
                    tabColumnsPrivileges = privilegesHelper.GetName("TAB_COLUMNS");
                return tabColumnsPrivileges;
            }
        }
        /// <summary>
        /// Used only by the views query, both as a join target and as a qualifier for TEXT, so the
        /// resolved name must be usable directly as a column prefix.
        /// </summary>
        public string ViewsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(viewsPrivileges))
                    viewsPrivileges = privilegesHelper.GetName("VIEWS");
                return viewsPrivileges;
            }
        }
        /// <summary>
        /// Used only by the views query, both as a join target and as a qualifier for QUERY.
        /// </summary>
        public string MviewsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(mviewsPrivileges))
                    mviewsPrivileges = privilegesHelper.GetName("MVIEWS");
                return mviewsPrivileges;
            }
        }
        /// <summary>
        /// Outer-joined by every count query except the jobs count, and by the table and view
        /// listings to supply DESCRIPTION.
        /// </summary>
        public string TabCommentsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(tabCommentsPrivileges))
                    tabCommentsPrivileges = privilegesHelper.GetName("TAB_COMMENTS");
                return tabCommentsPrivileges;
            }
        }
        /// <summary>
        /// Used only by the dependencies query.
        /// </summary>
        public string DependenciesPrivileges
        {
            get
            {
                // The key is lower case here, unlike the other keys. Any case handling is up to
                // GetName.
                if (string.IsNullOrEmpty(dependenciesPrivileges))
                    dependenciesPrivileges = privilegesHelper.GetName("dependencies");
                return dependenciesPrivileges;
            }
        }
        /// <summary>
        /// Read both to decide the views query shape, through CheckIfHasView, and inside the second
        /// view query. The same cached name is used for both.
        /// </summary>
        public string MviewCommentsPrivileges
        {
            get
            {
                if (string.IsNullOrEmpty(mviewCommentsPrivileges))
                    mviewCommentsPrivileges = privilegesHelper.GetName("MVIEW_COMMENTS");
                return mviewCommentsPrivileges;
            }
        }
        #endregion
    }
}
