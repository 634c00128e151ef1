/*
 * One column as read from manifest or catalog JSON; Type and Data_type are two names for one
 * backing field, so whichever key the JSON supplies fills both.
 */
using Brivitro.DBTConnector.Models;

namespace Brivitro.DBTConnector.ParserModels
{
    public class Column
    {
        private string dataType;
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get => dataType; set => dataType = value; }
        public string Data_type { get => dataType; set => dataType = value; }
        public string Comment { get; set; }
        /// <summary>
        /// -1 means the JSON gave no position.
        /// </summary>
        public int Index { get; set; } = -1;
    }
}
