// Stand-in for the Microsoft.PowerBI.Api package: a data source of a dataset or a dataflow as the REST API lists it.
using System;
using System.Collections.Generic;

namespace Microsoft.PowerBI.Api.Models
{
    public class Datasource
    {
        public string Name { get; set; }
        public string ConnectionString { get; set; }
        public string DatasourceType { get; set; }
        public DatasourceConnectionDetails ConnectionDetails { get; set; }
        public Guid? GatewayId { get; set; }
        public Guid? DatasourceId { get; set; }
    }
}
