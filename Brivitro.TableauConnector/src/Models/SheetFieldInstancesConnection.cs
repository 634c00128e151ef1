using System.Collections.Generic;
using Brivitro.Model.Data.Tables.Columns;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The fields used on a sheet.
    /// </summary>
    public class SheetFieldInstancesConnection
    {
        public List<SheetFieldInstance> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
