// Stand-in for the QlikSense.NetSDK package: a table of an app's data model.
using System.Collections.Generic;

namespace Qlik.Engine
{
    public class TableRecord
    {
        public string Name { get; set; }
        public string Comment { get; set; }
        public IEnumerable<FieldInTableData> Fields { get; set; }
    }
}
