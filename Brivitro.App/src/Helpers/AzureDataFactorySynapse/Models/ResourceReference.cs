/*
 * Base type holding a list of Arguments that derived classes may replace through the protected
 * setter.
 */
using Azure.Analytics.Synapse.Artifacts.Models;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    public class ResourceReference
    {
        public List<Argument> Arguments { get; protected set; } = new List<Argument>();

        public ResourceReference()
        {
        }
    }
}
