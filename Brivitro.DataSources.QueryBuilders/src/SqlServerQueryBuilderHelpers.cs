/*
 * Emits T-SQL fragments: bracket-quoted names, TOP row limits, DATEADD with a checked unit, and
 * regex predicates that need a CLR function in dbo. Each method builds its result by concatenating
 * its inputs, unchanged, into fixed SQL text. The static name formatters need no instance, and the
 * instance GetObjectName delegates to the two-part one. Members not overridden here come from
 * QueryBuilderHelpersBase.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System;
using System.Linq;

namespace Brivitro.DataSources.QueryBuilders;

public class SqlServerQueryBuilderHelpers : QueryBuilderHelpersBase
{
    /// <summary>
    /// For example, ("dbo", "Orders") gives [dbo].[Orders], while a null or empty schema gives
    /// [Orders].
    /// </summary>
    public static string GetObjectNameFormatted(string objectSchema, string objectName)
    {
        if (!string.IsNullOrEmpty(objectSchema))
            return $"[{objectSchema}].[{objectName}]";
        else
            return "[" + objectName + "]";
    }

    /// <summary>
    /// The database is used only when a schema is present, so ("db", "", "T") gives [T] and the
    /// database is dropped.
    /// </summary>
    public static string GetObjectName(string objectDatabase, string objectSchema, string objectName)
    {
        if (!string.IsNullOrEmpty(objectSchema))
        {
            if (!string.IsNullOrEmpty(objectDatabase))
                return $"[{objectDatabase}].[{objectSchema}].[{objectName}]";
            else
                return $"[{objectSchema}].[{objectName}]";
        }
        else
            return "[" + objectName + "]";
    }

    public override string GetFieldName(string fieldName)
    {
        return "[" + fieldName + "]";
    }

    public override string GetObjectName(string objectSchema, string objectName)
    {
        return GetObjectNameFormatted(objectSchema, objectName);
    }

    /// <summary>
    /// 50 gives "TOP (50)"; null gives an empty string, so callers can splice the result in either
    /// case.
    /// </summary>
    public override string GetMaxResultsQueryPart(int? maxResults)
    {
        if (maxResults != null)
            return $"TOP ({maxResults})";
        return string.Empty;
    }
    public override string GetNowFunction()
    {
        return "getdate()";
    }

    public override string GetCurrentUser()
    {
        return "CURRENT_USER";
    }

    /// <summary>
    /// Produces a predicate that is true when input is NULL, empty, or only spaces.
    /// </summary>
    public override string GetEmptyStringFunction(string input)
    {
        return "NULLIF(LTRIM(RTRIM(" + input + ")), '') IS NULL";
    }

    public override string GetConcatenateFunction(params string[] inputs)
    {
        return "CONCAT(" + string.Join(", ", inputs) + ")";
    }

    public override string GetJsonValidationFunction(string input)
    {
        return "ISJSON(" + input + ")";
    }

    public override string GetDateAddFunction(string date, string datePart, int datePartValue)
    {
        // Matching ignores case but returns the list's own spelling, so "MONTH" is emitted as
        // "month". The unit goes into the SQL unquoted, so only listed units may pass.
        string? validDatePart = new string[] { "year", "yyyy", "yy", "quarter", "qq", "q", "month", "mm", "m",
                                                    "dayofyear", "dy", "y", "day", "dd", "d", "week", "ww", "wk",
                                                    "weekday", "dw", "w", "hour", "hh", "minute", "mi", "n",
                                                    "second", "ss", "s", "millisecond", "ms" }
                                                .FirstOrDefault(part => part.Equals(datePart, StringComparison.OrdinalIgnoreCase));

        // A null or unknown datePart finds no match and throws. ("OrderDate", "dd", 7) gives
        // DATEADD(dd, 7, OrderDate).
        if (string.IsNullOrWhiteSpace(validDatePart))
            throw new ArgumentException("Invalid type of interval (unit) passed to DATEADD: " + datePart);

        return $"DATEADD({validDatePart}, {datePartValue}, {date})";
    }

    public override string GetTrimFunction(string input)
    {
        return "LTRIM(RTRIM(" + input + "))";
    }

    public override string GetRegexFunction(string input, string regex)
    {
        // Depends on the Brivitro_RegEx_IsMatch function existing in dbo; without the CLR setting,
        // callers get NotImplementedException.
        if (UseBrivitroCLRAssembly)
            return $"[dbo].[Brivitro_RegEx_IsMatch]({input}, {regex}) = 1";
        else
            throw new NotImplementedException("Regex function is not supported in SQL Server");
    }

    public override string GetRegexNotFunction(string input, string regex)
    {
        // The predicate is true when the function returns NULL or 0.
        if (UseBrivitroCLRAssembly)
            return $"([dbo].[Brivitro_RegEx_IsMatch]({input}, {regex}) is null or [dbo].[Brivitro_RegEx_IsMatch]({input}, {regex}) = 0)";
        else
            throw new NotImplementedException("Not regex function is not supported in SQL Server");
    }

    /// <summary>
    /// For tables, the result is always a fixed 10000-row sample with a NOLOCK hint, whatever
    /// tableSamplePercent is.
    /// </summary>
    public override string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable = false, bool isServerlessPoolType = false)
    {
        if (objectIsView == false)
            return "TABLESAMPLE(10000 ROWS) WITH (NOLOCK)";
        return string.Empty;
    }

    public override string ConvertToComparableToDateInStringFormat(string input)
    {
        // Casting to DATE drops the time part, so values compare by calendar date.
        return "CAST(" + input + " AS DATE)";
    }
}
