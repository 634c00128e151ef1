/*
 * Represents a named parameter with an optional default and an explicit value; Value returns the
 * explicit value and falls back to DefaultValue when it is null. Specification constructors keep
 * only a default, the global parameter constructor keeps only a value, and the other constructors
 * bind to arguments, copy with expression evaluation, or record an activity run value.
 */
using System.Collections.Generic;
using System.Linq;
using Azure.Analytics.Synapse.Artifacts.Models;
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class Parameter
	{
		private string value;

		public string Activity { get; private set; }

		public string Prefix { get; private set; }
		public string Name { get; private set; }
		public string DefaultValue { get; private set; }
		public string Value
		{
			get
			{
				if (this.value != null)
				{
					return this.value;
				}
				else
				{
					return this.DefaultValue;
				}
			}

			set
			{
				this.value = value;
			}
		}

		public string NameWithPrefix => this.Prefix + this.Name;

		public Parameter(string prefix, KeyValuePair<string, Azure.Analytics.Synapse.Artifacts.Models.ParameterSpecification> parameter)
		{
			this.Prefix = prefix;
			this.Name = parameter.Key;
			this.DefaultValue = parameter.Value?.DefaultValue as string;
		}

		public Parameter(string prefix, KeyValuePair<string, Microsoft.Azure.Management.DataFactory.Models.ParameterSpecification> parameter)
		{
			this.Prefix = prefix;
			this.Name = parameter.Key;
			this.DefaultValue = parameter.Value?.DefaultValue as string;
		}

		public Parameter(string prefix, KeyValuePair<string, Microsoft.Azure.Management.DataFactory.Models.GlobalParameterSpecification> parameter)
		{
			this.Prefix = prefix;
			this.Name = parameter.Key;
			this.value = parameter.Value?.Value as string;
		}

		/// <summary>
		/// Copies a parameter and takes the value of the first argument whose NameWithPrefix equals
		/// its own; with no match, or a match whose value is null, Value falls back to the default.
		/// </summary>
		public Parameter(Parameter parameter, IEnumerable<Argument> arguments)
		{
			this.Prefix = parameter?.Prefix;
			this.Name = parameter?.Name;
			this.DefaultValue = parameter?.DefaultValue;

			if (arguments != null)
			{
				var arg = arguments.FirstOrDefault(x => x.NameWithPrefix != null && x.NameWithPrefix.Equals(this.NameWithPrefix));
				if (arg != null)
				{
					this.value = arg.Value;
				}
			}
		}

		public Parameter(Parameter parameter, IEnumerable<Parameter> parameters)
		{
			this.Prefix = parameter?.Prefix;
			this.Name = parameter?.Name;
			this.DefaultValue = parameter?.DefaultValue;

			// A value starting with "@" is evaluated as an expression against an environment built
			// from the other parameters; if that gives null, the source's Value, which may be its
			// default, is stored as the explicit value instead.
			if (parameters != null && parameter != null && parameter.Value?.StartsWith("@") == true)
			{
				RunEnvironment runEnvironment = new RunEnvironment(parameters);
				var val = AzureExpressionInterpreter.Evaluate(parameter.Value, runEnvironment);
				if (val != null)
				{
					this.value = val;
					return;
				}
			}
			this.value = parameter?.Value;
		}

		/// <summary>
		/// The only constructor that sets Activity; no default is kept, so Value is exactly the
		/// value given.
		/// </summary>
		public Parameter(string activityName, string prefix, string name, string value)
		{
			this.Activity = activityName;
			this.Prefix = prefix;
			this.Name = name;

			this.value = value;
		}
	}
}
