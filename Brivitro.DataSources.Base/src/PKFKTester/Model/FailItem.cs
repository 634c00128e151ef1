/*
 * One kind of failure, named by FailType, with its rows held in a DataTable.
 */
using System.Data;

namespace Brivitro.DataSources.Base.PKFKTester.Model
{
    public class FailItem
    {
        public string FailType { get; set; }
        public DataTable Table { get; set; }
    }
}
