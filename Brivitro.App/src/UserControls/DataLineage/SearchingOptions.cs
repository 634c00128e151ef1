using System;

namespace Brivitro.App.UserControls.DataLineage;

/// <summary>
/// How the lineage looks up the objects a script names: the schema an unqualified name is in, how
/// names are compared, whether schemas are compared at all (not when other documentations are
/// searched) and whether databases on another host are searched too.
/// </summary>
public class SearchingOptions
{
    public SearchingOptions(string defaultSchema, StringComparison defaultComparison, bool notCompareSchema, bool searchDatabasesWithAnotherHost)
    {
        DefaultSchema = defaultSchema;
        DefaultComparison = defaultComparison;
        NotCompareSchema = notCompareSchema;
        SearchDatabasesWithAnotherHost = searchDatabasesWithAnotherHost;
    }

    public string DefaultSchema { get; }

    public StringComparison DefaultComparison { get; }

    public bool NotCompareSchema { get; }

    public bool SearchDatabasesWithAnotherHost { get; }
}
