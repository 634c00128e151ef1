/*
 * Records the HTTP request method of a copy activity's REST source and REST sink, accepting either
 * a Data Factory management model or a Synapse artifacts model passed as object. A side that is
 * not REST, or any other activity type, leaves its property unchanged.
 */
using Azure.Analytics.Synapse.Artifacts.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class ActivityOptions
	{
		public string SourceApiMethod { get; set; }
		public string SinkApiMethod { get; set; }

		public void SetApiOptions(object activity)
		{
			if (activity is Microsoft.Azure.Management.DataFactory.Models.CopyActivity copyActivity)
			{
				if (copyActivity.Source is Microsoft.Azure.Management.DataFactory.Models.RestSource restSource)
				{
					// A null RequestMethod gives null here, not an empty string.
					this.SourceApiMethod = restSource.RequestMethod?.ToString();
				}
				if (copyActivity.Sink is Microsoft.Azure.Management.DataFactory.Models.RestSink restSink)
				{
					this.SinkApiMethod = restSink.RequestMethod?.ToString();
				}
			}
			else if(activity is CopyActivity synapseCopyActivity)
			{
				if (synapseCopyActivity.Source is RestSource restSource)
				{
					this.SourceApiMethod = restSource.RequestMethod?.ToString();
				}
				if (synapseCopyActivity.Sink is RestSink restSink)
				{
					this.SinkApiMethod = restSink.RequestMethod?.ToString();
				}
			}
		}
	}
}
