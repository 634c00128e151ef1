// Stand-in for the QlikSense.NetSDK package: a key field shared by tables of a data model.
using System.Collections.Generic;

namespace Qlik.Engine
{
    public class SourceKeyRecord
    {
        public IEnumerable<string> KeyFields { get; set; }
        public IEnumerable<string> Tables { get; set; }
    }
}
