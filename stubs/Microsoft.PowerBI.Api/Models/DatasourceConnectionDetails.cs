// Stand-in for the Microsoft.PowerBI.Api package: where a data source connects to.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class DatasourceConnectionDetails
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string Url { get; set; }
        public string Path { get; set; }
        public string Kind { get; set; }
        public string Account { get; set; }
        public string Domain { get; set; }
        public string EmailAddress { get; set; }
        public string LoginServer { get; set; }
        public string ClassInfo { get; set; }
    }
}
