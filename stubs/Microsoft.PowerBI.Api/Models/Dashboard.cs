// Stand-in for the Microsoft.PowerBI.Api package: a dashboard as the REST API lists it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Dashboard
    {
        public Guid Id { get; set; }
        public string DisplayName { get; set; }
        public bool? IsReadOnly { get; set; }
        public string WebUrl { get; set; }
        public string EmbedUrl { get; set; }
    }
}
