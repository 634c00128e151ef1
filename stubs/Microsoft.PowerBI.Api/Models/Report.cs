// Stand-in for the Microsoft.PowerBI.Api package: a report as the REST API lists it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Report
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ReportType { get; set; }
        public string DatasetId { get; set; }
        public string WebUrl { get; set; }
        public string EmbedUrl { get; set; }
    }
}
