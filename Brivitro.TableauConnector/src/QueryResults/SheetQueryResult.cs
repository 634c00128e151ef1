/*
 * Holds the field instances connection that belongs to one sheet result.
 */
using Brivitro.TableauConnector.Models;

namespace Brivitro.TableauConnector.QueryResults
{
    public class SheetQueryResult
    {
        public SheetFieldInstancesConnection SheetFieldInstancesConnection { get; set; }
    }
}
