/*
 * Binds a linked service to the reference that points at it, giving each linked service parameter
 * the value of the matching reference argument, and exposes that binding as a run environment and
 * an external id. Binding happens only when the linked service has parameters and the reference
 * has arguments; otherwise Parameters keeps its inherited value.
 */
using System.Linq;
using Azure.Analytics.Synapse.Artifacts.Models;
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class LinkedServiceWithReference : ResourceWithReference
	{
		public LinkedService LinkedService { get; private set; }
		public LinkedServiceReference LinkedServiceReference { get; private set; }

		public LinkedServiceWithReference(LinkedService linkedService, Azure.Analytics.Synapse.Artifacts.Models.LinkedServiceReference linkedServiceReference)
		{
			this.LinkedService = linkedService;
			this.LinkedServiceReference = new LinkedServiceReference(linkedServiceReference);

			if (this.LinkedService?.Parameters != null)
			{
				if (this.LinkedServiceReference?.Arguments != null)
				{
					this.Parameters = this.LinkedService.Parameters
						.Select(x => new Parameter(x, this.LinkedServiceReference.Arguments)).ToList();
				}
			}
		}

		public LinkedServiceWithReference(LinkedService linkedService, Microsoft.Azure.Management.DataFactory.Models.LinkedServiceReference linkedServiceReference)
		{
			this.LinkedService = linkedService;
			this.LinkedServiceReference = new LinkedServiceReference(linkedServiceReference);

			if (this.LinkedService?.Parameters != null)
			{
				if (this.LinkedServiceReference?.Arguments != null)
				{
					this.Parameters = this.LinkedService.Parameters
						.Select(x => new Parameter(x, this.LinkedServiceReference.Arguments)).ToList();
				}
			}
		}

		/// <summary>
		/// Returns null when no parameters were bound, which also makes
		/// DatasetWithReference.GetRunEnvironment return null; otherwise wraps the given
		/// environment with these parameters.
		/// </summary>
		public RunEnvironment GetRunEnvironment(RunEnvironment runEnvironment)
		{
			if (runEnvironment == null || this.Parameters == null)
			{
				return null;
			}

			return new RunEnvironment(runEnvironment, this.Parameters);
		}

		/// <summary>
		/// Delegates to LinkedService.GetExternalId; a missing linked service or a blank database
		/// name yields an empty string.
		/// </summary>
		public string GetExternalId(string databaseName)
		{
			if (this.LinkedService != null && !string.IsNullOrWhiteSpace(databaseName))
			{
				return this.LinkedService.GetExternalId(databaseName);
			}

			return string.Empty;
		}
	}
}
