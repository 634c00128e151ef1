// Stand-in for the QlikSense.NetSDK package: the tables (Tr) and keys (K) of an app's data model.
using System.Collections.Generic;

namespace Qlik.Engine
{
    public class GetTablesAndKeysResult
    {
        public IEnumerable<TableRecord> Tr { get; set; }
        public IEnumerable<SourceKeyRecord> K { get; set; }
    }
}
