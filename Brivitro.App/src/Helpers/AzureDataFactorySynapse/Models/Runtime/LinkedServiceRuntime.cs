/*
 * Pairs a linked service name with its connection details. ExternalId hashes the name, host and
 * database name joined with no separator; null details add nothing.
 */
using Brivitro.App.Helpers.Hash;
using Brivitro.Model.Data.DataLineage;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime
{
    public class LinkedServiceRuntime
    {
        public string LinkedServiceName { get; private set; }
        public Model.Data.DataLineage.ConnectionDetails ConnectionDetails { get; private set; }
        public string ExternalId => HashHelper.ComputeSHA256Hash(LinkedServiceName + ConnectionDetails?.Host + ConnectionDetails?.DatabaseName);

        public LinkedServiceRuntime(string name, ConnectionDetails connectionDetails)
        {
            LinkedServiceName = name;
            ConnectionDetails = connectionDetails;
        }
    }
}
