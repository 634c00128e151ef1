using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	/// <summary>
	/// Links one activity run to the parameters passed into it.
	/// </summary>
	public class ActivityRunWithParameters
	{
		// Unique id given by Azure Activity API
		public string ActivityRunId { get; set; } = string.Empty;
		// List of parameters passed to a specific activity run
		public List<Parameter> Parameters { get; private set; } = new List<Parameter>();
	}
}
