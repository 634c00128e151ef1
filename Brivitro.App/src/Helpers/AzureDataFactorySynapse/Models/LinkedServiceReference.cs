/*
 * Collects the parameter values a linked service reference passes, from either SDK model, as
 * Arguments prefixed "@linkedService()." so they can be matched to linked service parameters by
 * NameWithPrefix.
 */
using System.Linq;
using Azure.Analytics.Synapse.Artifacts.Models;
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class LinkedServiceReference : ResourceReference
	{
		public LinkedServiceReference(Azure.Analytics.Synapse.Artifacts.Models.LinkedServiceReference linkedServiceReference)
		{
			// Without parameters, Arguments is not assigned here and keeps whatever
			// ResourceReference gives it.
			if (linkedServiceReference?.Parameters != null)
			{
				this.Arguments = linkedServiceReference.Parameters
					.Select(x => new Argument("@linkedService().", x)).ToList();
			}
		}

		public LinkedServiceReference(Microsoft.Azure.Management.DataFactory.Models.LinkedServiceReference linkedServiceReference)
		{
			if (linkedServiceReference?.Parameters != null)
			{
				this.Arguments = linkedServiceReference.Parameters
					.Select(x => new Argument("@linkedService().", x)).ToList();
			}
		}
	}
}
