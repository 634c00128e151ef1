// Stand-in for the Microsoft.PowerBI.Api package: a list of dashboard tiles as the REST API returns it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Tiles
    {
        public IList<Tile> Value { get; set; } = new List<Tile>();
    }
}
