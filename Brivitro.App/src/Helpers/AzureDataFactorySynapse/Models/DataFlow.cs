/*
 * Resolves the datasets a mapping data flow reads and writes, from either the Synapse or the Data
 * Factory model, into Inputs and Outputs. Each source and sink is matched to the first dataset in
 * the supplied list whose name equals its dataset reference name, compared case-sensitively, and
 * is wrapped with that reference so the dataset's parameters are bound to the reference's
 * arguments. Sources or sinks with no matching dataset are skipped. When datasets is null or the
 * data flow is not a mapping data flow, both lists stay empty.
 */
using System.Collections.Generic;
using System.Linq;
using Azure.Analytics.Synapse.Artifacts.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class DataFlow
	{
		public string Name { get; private set; }
		public List<DatasetWithReference> Inputs { get; private set; } = new List<DatasetWithReference>();
		public List<DatasetWithReference> Outputs { get; private set; } = new List<DatasetWithReference>();

		public DataFlow(DataFlowResource dataFlowResource, IEnumerable<Dataset> datasets)
		{
			this.Name = dataFlowResource?.Name;
			if (datasets != null)
			{
				if (dataFlowResource?.Properties is MappingDataFlow mapping)
				{
					foreach (DataFlowSource source in mapping.Sources)
					{
						// A source without a dataset reference compares against null, which
						// matches no dataset name.
						Dataset dataset = datasets.FirstOrDefault(x =>
							x.Name != null && x.Name.Equals(source?.Dataset?.ReferenceName));
						if (dataset != null)
						{
							this.Inputs.Add(new DatasetWithReference(dataset, source?.Dataset));
						}
					}

					foreach (DataFlowSink sink in mapping.Sinks)
					{
						Dataset dataset = datasets.FirstOrDefault(x =>
							x.Name != null && x.Name.Equals(sink?.Dataset?.ReferenceName));
						if (dataset != null)
						{
							this.Outputs.Add(new DatasetWithReference(dataset, sink?.Dataset));
						}
					}
				}
			}
		}

		/// <summary>
		/// Mirrors the Synapse constructor for Data Factory models; the DatasetWithReference built
		/// here gets an empty SourceQuery by default.
		/// </summary>
		public DataFlow(Microsoft.Azure.Management.DataFactory.Models.DataFlowResource dataFlowResource, IEnumerable<Dataset> datasets)
		{
			this.Name = dataFlowResource?.Name;
			if (datasets != null)
			{
				if (dataFlowResource?.Properties is Microsoft.Azure.Management.DataFactory.Models.MappingDataFlow mapping)
				{
					foreach (Microsoft.Azure.Management.DataFactory.Models.DataFlowSource source in mapping.Sources)
					{
						Dataset dataset = datasets.FirstOrDefault(x =>
							x.Name != null && x.Name.Equals(source?.Dataset?.ReferenceName));
						if (dataset != null)
						{
							this.Inputs.Add(new DatasetWithReference(dataset, source?.Dataset));
						}
					}

					foreach (Microsoft.Azure.Management.DataFactory.Models.DataFlowSink sink in mapping.Sinks)
					{
						Dataset dataset = datasets.FirstOrDefault(x =>
							x.Name != null && x.Name.Equals(sink?.Dataset?.ReferenceName));
						if (dataset != null)
						{
							this.Outputs.Add(new DatasetWithReference(dataset, sink?.Dataset));
						}
					}
				}
			}
		}
	}
}
