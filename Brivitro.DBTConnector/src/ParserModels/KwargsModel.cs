/*
 * Arguments of a test: accepted values, the related model and field for relationships, and the
 * tested column.
 */
using System.Collections.Generic;

namespace Brivitro.DBTConnector.ParserModels
{
    public class KwargsModel
    {
        public List<object> Values { get; set; }
        public string To { get; set; }
        public string Field { get; set; }
        public string Column_name { get; set; }
        public string Model { get; set; }
    }
}
