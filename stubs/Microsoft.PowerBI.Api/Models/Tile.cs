// Stand-in for the Microsoft.PowerBI.Api package: a dashboard tile as the REST API lists it.
using System;

namespace Microsoft.PowerBI.Api.Models
{
    public class Tile
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public Guid? ReportId { get; set; }
        public string DatasetId { get; set; }
        public string EmbedUrl { get; set; }
    }
}
