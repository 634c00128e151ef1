// Stand-in for the QlikSense.NetSDK package: the layout of a sheet: its cells and meta data.
using System.Collections.Generic;

namespace Qlik.Sense.Client
{
    public class SheetLayout
    {
        public IEnumerable<SheetCell> Cells { get; set; }
        public SheetMeta Meta { get; set; }
    }
}
