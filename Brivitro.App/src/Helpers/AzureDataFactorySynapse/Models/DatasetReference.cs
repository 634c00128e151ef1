/*
 * Turns the parameter values a dataset reference passes, from either SDK model, into Arguments
 * prefixed "@dataset()."; with no parameters, Arguments is not assigned here.
 */
using System.Linq;
using Azure.Analytics.Synapse.Artifacts.Models;
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class DatasetReference : ResourceReference
	{
		public DatasetReference(Azure.Analytics.Synapse.Artifacts.Models.DatasetReference datasetReference)
		{
			if (datasetReference?.Parameters != null)
			{
				// The prefix lets each argument match a dataset parameter by NameWithPrefix, such
				// as "@dataset().fileName".
				this.Arguments = datasetReference.Parameters
					.Select(x => new Argument("@dataset().", x)).ToList();
			}
		}

		public DatasetReference(Microsoft.Azure.Management.DataFactory.Models.DatasetReference datasetReference)
		{
			if (datasetReference?.Parameters != null)
			{
				this.Arguments = datasetReference.Parameters
					.Select(x => new Argument("@dataset().", x)).ToList();
			}
		}
	}
}
