/*
 * Wraps one datasources connection as a top-level result object.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults;

public class DatasourcesConnectionQueryResult
{
    public DatasourcesConnection DatasourcesConnection { get; set; }
}
