/*
 * Holds one named argument value passed by a dataset or linked service reference, tagged with a
 * prefix so a Parameter can match it by NameWithPrefix; for example prefix "@dataset()." and name
 * "path" give "@dataset().path".
 */
using System.Collections.Generic;
using Azure.Analytics.Synapse.Artifacts.Models;
using Microsoft.Azure.Management.DataFactory.Models;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class Argument
	{
		public string Name { get; private set; }
		public string Prefix { get; private set; }
		public string Value { get; private set; }
		public string NameWithPrefix => this.Prefix + this.Name;


		public Argument(string prefix, KeyValuePair<string, object> argumentSpecification)
		{
			this.Name = argumentSpecification.Key;
			this.Prefix = prefix;
			// Dictionary and JObject values are specification objects whose string sits under the
			// "value" key; a missing key or non-string entry leaves Value null.
			if (argumentSpecification.Value is Dictionary<string, object> dictionary)
			{
				this.Value = dictionary.GetValueOrDefault("value") as string;
			}
			else if (argumentSpecification.Value is JObject jObject)
			{
				// A conversion failure in Value<string> is swallowed and Value stays null.
				try
				{
					if (jObject.ContainsKey("value"))
					{
						this.Value = jObject.Value<string>("value");
					}
				}
				catch
				{

				}
			}
			else
			{
				// Any other value is kept only if it is already a string; numbers, booleans and
				// other types give null.
				this.Value = argumentSpecification.Value as string;
			}
		}

		public Argument(string prefix, KeyValuePair<string, Microsoft.Azure.Management.DataFactory.Models.GlobalParameterSpecification> argumentSpecification)
		{
			this.Name = argumentSpecification.Key;
			this.Prefix = prefix;
			this.Value = argumentSpecification.Value?.Value as string;
		}

		public Argument(string prefix, KeyValuePair<string, string> argumentSpecification)
		{
			this.Name = argumentSpecification.Key;
			this.Prefix = prefix;
			this.Value = argumentSpecification.Value;
		}
	}
}
