/*
 * Provides static helpers for reading Qlik apps. One finds the data source behind each app table
 * by scanning the load script; another drops incomplete dimensions and measures from a cell.
 * Others pull bracketed names out of text, check file extensions against a supported list, and
 * retry an operation with a fixed pause.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.QlikSenseConnector.Enums;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Qlik.Engine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace Brivitro.QlikSenseConnector;

public class QlikSenseHelper
{
    /// <summary>
    /// Returns pairs of dataset table name and source. An empty or null script gives an empty list.
    /// The first pass looks for library FROM clauses after each "[Table]:" label. The second pass
    /// assigns tables that follow a LIB CONNECT TO statement. A table found in the first pass keeps
    /// that source, and each table name appears at most once.
    /// </summary>
    public static List<DatasetTableSource> ParseSourcesForAppTables(string appScript, IEnumerable<TableRecord> datasetTables)
    {
        if(appScript.IsNullOrEmpty())
            return [];

        var result = new List<DatasetTableSource>();
        // Captures everything between an uppercase FROM and the next semicolon.
        string sqlTableNamePattern = @"\bFROM\b\s+([^;]+);";

        foreach (var datasetTable in datasetTables)
        {
            if (result.Find(x => x.DatasetTableName == datasetTable.Name) is null)
            {
                string searchPattern = "[" + datasetTable.Name + "]:";
                if (appScript.Contains(searchPattern) && appScript.Split(searchPattern).ToList().Count >= 2)
                {
                    var match = Regex.Match(appScript.Split(searchPattern).ToList()[1], sqlTableNamePattern);
                    if (match.Success && match.Groups[1].Value.Contains("lib:"))
                    {
                        string tableName = ExtractNames(match.Groups[1].Value, @"\[([^]]+)\]").FirstOrDefault()?.Split('/')?.Last();
                        if (!tableName.IsNullOrEmpty())
                            result.Add(new(datasetTable.Name, tableName));
                    }
                }
            }
        }

        // Each chunk after a "LIB CONNECT TO " runs until the next one. For
        // "[MyDb];\n[Sales]:\nSQL SELECT ..." the source is "MyDb" and "Sales" is a candidate
        // table.
        foreach (var append in appScript.Split("LIB CONNECT TO ").ToList().Skip(1))
        {
            string tableSource = append.Split(";")[0].TrimStart('[').TrimEnd(']');
            var appendTableNames = ExtractNames(append, @"\[([^]]+)\]:");
            foreach (var tableName in appendTableNames)
            {
                // A candidate is kept only when it exactly matches a dataset table name and has no
                // source yet.
                if (result.Find(x => x.DatasetTableName == tableName) is null && datasetTables.Any(x => String.Equals(x.Name, tableName)))
                    result.Add(new(tableName, tableSource));
            }
        }
        return result;
    }

    /// <summary>
    /// Removes a dimension when its id is empty or when every name is empty; a dimension with no
    /// names at all counts as all empty. Removes a measure when its id or name is empty. A null
    /// cell, field set or list is skipped.
    /// </summary>
    public static void RemoveNullOrEmptyDimensionsAndMeasuresFromCell(Cell cell)
    {
        cell?.Fields?.Dimensions?.RemoveAll(x => x.Definition.Id.IsNullOrEmpty() || x.Definition.Names.All(f => f.IsNullOrEmpty()));
        cell?.Fields?.Measures?.RemoveAll(x => x.Definition.Id.IsNullOrEmpty() || x.Definition.Name.IsNullOrEmpty());
    }
    /// <summary>
    /// Returns the first capture group of every match in order, for example "[A]:x [B]:" with the
    /// "\[([^]]+)\]:" pattern gives "A" and "B". No match gives an empty list.
    /// </summary>
    public static List<string> ExtractNames(string input, string pattern)
    {
        var names = new List<string>();
        var matches = Regex.Matches(input, pattern);
        foreach (Match match in matches)
        {
            var name = match.Groups[1].Value;
            names.Add(name);
        }

        return names;
    }

    /// <summary>
    /// Takes the extension without its dot, upper-cases it, and checks whether it parses as a
    /// SupportedDataFileExtensions member. A name without an extension gives false.
    /// </summary>
    public static bool IsSupportedDataFile(string fileName)
    {
        return Enum.TryParse(Path.GetExtension(fileName).TrimStart('.').ToUpper(), out SupportedDataFileExtensions _);
    }
    /// <summary>
    /// Calls the operation up to maxRetries times and returns its first successful result. Any
    /// exception counts as a failure and is followed by a pause of delayBetweenRetries
    /// milliseconds, including after the last attempt. With 3 retries and 500, a run that always
    /// fails makes three calls and sleeps 1500 ms. The last exception is then thrown. With
    /// maxRetries of zero or less, the operation never runs and InvalidOperationException is
    /// thrown.
    /// </summary>
    public static T RetryOnAbort<T>(Func<T> operation, int maxRetries, int delayBetweenRetries)
    {
        Exception retryException = null;
        for (int attempt = 1; attempt <= maxRetries; attempt++)
        {
            try
            {
                return operation();
            }
            catch (Exception ex)
            {
                retryException = ex;
                Thread.Sleep(delayBetweenRetries);
            }
        }
        throw retryException ?? new InvalidOperationException("Operation failed after maximum retries.");
    }

}
