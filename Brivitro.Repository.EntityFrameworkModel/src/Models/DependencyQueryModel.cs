/*
 * Flat row for a dependency lookup. It pairs the dependency's own server, database, schema, name,
 * type, status and source with nullable object, database and table columns, so a row can come back
 * with none of them. The three properties at the end are not read from the query and must be set
 * in code.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models;
public class DependencyQueryModel
{
    public int DependencyId { get; set; }
    public string Server { get; set; }
    public string Database { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }

    public string Status { get; set; }

    public string Source { get; set; }

    public int? ObjectId { get; set; }
    public string ObjectTitle { get; set; }
    public string ObjectType { get; set; }
    public string ObjectSubtype { get; set; }
    public string ObjectSource { get; set; }
    public string ObjectStatus { get; set; }

    public int? DatabaseId { get; set; }
    public string DatabaseTitle { get; set; }
    public bool? MultipleSchema { get; set; }
    public string DatabaseType { get; set; }

    public string TableName { get; set; }
    public string TableTitle { get; set; }

    public bool? ShowSchema { get; set; }

    public bool? ShowSchemaOverride { get; set; }

    /// <summary>
    /// Entity Framework skips this property and the two cardinality properties below when mapping,
    /// so after a load they stay false and null until code fills them.
    /// </summary>
    [NotMapped]
    public bool HasChildren { get; set; }

    [NotMapped]
    public string FkCardinality { get; set; }

    [NotMapped]
    public string PkCardinality { get; set; }
}
