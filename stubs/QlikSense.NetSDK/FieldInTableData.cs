// Stand-in for the QlikSense.NetSDK package: a field of a data model table.
using System.Collections.Generic;

namespace Qlik.Engine
{
    public class FieldInTableData
    {
        public string Name { get; set; }
        public string Comment { get; set; }
        public bool HasNull { get; set; }
        public KeyType KeyType { get; set; }
        public IEnumerable<string> Tags { get; set; }
    }
}
