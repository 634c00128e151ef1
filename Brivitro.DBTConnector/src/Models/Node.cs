/*
 * Merges one dbt manifest node, optionally together with its catalog node, into a flat record of
 * names, SQL text, materialization and columns, and maps the materialization to a view subtype.
 */
using System;
using System.Collections.Generic;

using Brivitro.DBTConnector.Helpers;

namespace Brivitro.DBTConnector.Models;

public class Node
{
    public string Database { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Alias { get; set; }
    public string Path { get; set; }

    public List<Column> Columns { get; set; }

    public string ScriptSQL { get; set; }
    public string Materialized { get; set; }
    public string CatalogType { get; set; }
    public string DBTUniqueId { get; set; }
    public DateTime? ModifyDate { get; }

    public Node(ParserModels.Node manifestNode, List<Column> columns)
    {
        Database = manifestNode.Database;
        Schema = manifestNode.Schema;
        Name = manifestNode.Name;
        Description = manifestNode.Description;
        Alias = manifestNode.Alias;
        Path = manifestNode.Path;
        Columns = columns;
        ScriptSQL = string.IsNullOrEmpty(manifestNode.Raw_sql) ? manifestNode.Raw_code : manifestNode.Raw_sql;
        Materialized = manifestNode.Config.Materialized;
        DBTUniqueId = manifestNode.Unique_id;
        ModifyDate = manifestNode.ModifyDate;
    }

    public Node(ParserModels.Node manifestNode, ParserModels.Node catalogNode, List<Column> columns) : this(
        manifestNode, columns)
    {
        // Only a null manifest description falls back to the catalog comment; an empty string is
        // kept.
        Description = manifestNode.Description ?? catalogNode.Comment;
        CatalogType = catalogNode.Type;
        // The lifted comparison is false when either date is null, so the catalog date is taken: a
        // manifest date of 10:00 with a null catalog date gives null.
        ModifyDate = manifestNode.ModifyDate > catalogNode.ModifyDate ? manifestNode.ModifyDate : catalogNode.ModifyDate;
    }

    /// <summary>
    /// Any other value, including "table" or null, maps to "VIEW".
    /// </summary>
    public string GetViewType() =>
        Materialized switch
        {
            "ephemeral" => "EPHEMERAL",
            "incremental" => "INCREMENTAL",
            "snapshot" => "SNAPSHOT",
            _ => "VIEW"
        };

    /// <summary>
    /// Takes .Value of the result, so StringToType must yield a value for each of the four subtype
    /// strings.
    /// </summary>
    public Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType GetNodeObjectType()
        => Brivitro.Shared.Enums.SharedObjectTypeEnum.StringToType(GetViewType()).Value;
}
