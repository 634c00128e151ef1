/*
 * Base type holding a list of Parameters, empty by default, that derived classes may replace
 * through the protected setter.
 */
using Azure.Analytics.Synapse.Artifacts.Models;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    public class ResourceWithReference
    {

        public List<Parameter> Parameters { get; protected set; } = new List<Parameter>();

        public ResourceWithReference()
        {
        }

    }
}
