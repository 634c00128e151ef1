/*
 * Unique ids of the nodes that a manifest node depends on.
 */
using System.Collections.Generic;

namespace Brivitro.DBTConnector.ParserModels
{
    public class DependsOnModel
    {
        public List<string> Nodes { get; set; }
    }
}
