/*
 * Binds a dataset to the reference that uses it: each dataset parameter is copied and given the
 * value of the reference argument with the same prefixed name, and falls back to its default when
 * none matches. Parameters are computed only when the dataset has parameters and the reference has
 * arguments.
 */
using System.Linq;
using Azure.Analytics.Synapse.Artifacts.Models;
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class DatasetWithReference : ResourceWithReference
	{
		public Dataset Dataset { get; private set; }
		public DatasetReference DatasetReference { get; private set; }
		public SourceQuery SourceQuery { get; private set; }

		public DatasetWithReference(Dataset dataset, Azure.Analytics.Synapse.Artifacts.Models.DatasetReference datasetReference)
		{
			this.Dataset = dataset;
			this.DatasetReference = new DatasetReference(datasetReference);

			if (this.Dataset?.Parameters != null)
			{
				if (this.DatasetReference?.Arguments != null)
				{
					this.Parameters = dataset.Parameters
						.Select(x => new Parameter(x, this.DatasetReference.Arguments)).ToList();
				}
			}
		}

		public DatasetWithReference(Dataset dataset, Microsoft.Azure.Management.DataFactory.Models.DatasetReference datasetReference, SourceQuery sourceQuery = null)
		{
			this.Dataset = dataset;
			this.DatasetReference = new DatasetReference(datasetReference);
			// Only this constructor sets SourceQuery, defaulting to an empty one; the Synapse
			// constructor leaves it null.
			this.SourceQuery = sourceQuery ?? new SourceQuery();

			if (this.Dataset?.Parameters != null)
			{
				if (this.DatasetReference?.Arguments != null)
				{
					this.Parameters = dataset.Parameters
						.Select(x => new Parameter(x, this.DatasetReference.Arguments)).ToList();
				}
			}
		}

		/// <summary>
		/// Returns null unless bound parameters, the linked service and source object details all
		/// exist; otherwise wraps the given environment with these dataset parameters and hands it
		/// to the linked service, which returns null if its own parameters were not bound.
		/// </summary>
		public RunEnvironment GetRunEnvironment(RunEnvironment runEnvironment)
		{
			if (runEnvironment == null || this.Parameters == null ||
				this.Dataset?.LinkedService == null || this.Dataset.SourceObjectDetails == null)
			{
				return null;
			}

			return Dataset.LinkedService.GetRunEnvironment(new RunEnvironment(runEnvironment, this.Parameters));
		}
	}
}
