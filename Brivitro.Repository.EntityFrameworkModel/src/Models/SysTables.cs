/*
 * Catalog row for a table: its name, schema and module, with its creation and last modification
 * dates.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SysTables
{
    public string TableName { get; set; }

    public string TableSchema { get; set; }

    public string TableModule { get; set; }

    public DateTime CreationDate { get; set; }

    public DateTime LastModificationDate { get; set; }
}
