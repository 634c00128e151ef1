/*
 * Table keyword hit plus the id, name, type and class of its database.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Common;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;

public class KeywordTable : KeywordTableBase
{
    public int DatabaseId { get; set; }
    public string DatabaseName { get; set; }
    public string DatabaseType { get; set; }
    public string DatabaseClass { get; set; }
}
