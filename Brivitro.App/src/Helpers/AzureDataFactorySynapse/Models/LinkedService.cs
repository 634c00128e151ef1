/*
 * Wraps a Synapse or Data Factory linked service resource and derives its connection details from
 * the resource properties through AzureConnectionDetailsFactory.
 */
using System;
using Azure.Analytics.Synapse.Artifacts;
using Azure.Analytics.Synapse.Artifacts.Models;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails;
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class LinkedService : Resource
	{
		public IAzureConnectionDetails ConnectionDetails { get; private set; }

		public LinkedService(Azure.Analytics.Synapse.Artifacts.Models.LinkedServiceResource linkedServiceResource) : base(linkedServiceResource)
		{
			ConnectionDetails = AzureConnectionDetailsFactory.GetAzureConnectionDetails(linkedServiceResource.Properties);
		}

		public LinkedService(Microsoft.Azure.Management.DataFactory.Models.LinkedServiceResource linkedServiceResource) : base(linkedServiceResource)
		{
			ConnectionDetails = AzureConnectionDetailsFactory.GetAzureConnectionDetails(linkedServiceResource.Properties);
		}

		/// <summary>
		/// Joins the database name and the linked service name with a hyphen, so "sales" and
		/// "SqlLink" give "sales-SqlLink"; if either is null, empty or whitespace the result is an
		/// empty string.
		/// </summary>
		public string GetExternalId(string databaseName)
		{
			if (!String.IsNullOrWhiteSpace(databaseName) && !String.IsNullOrWhiteSpace(this.Name))
			{
				return databaseName + "-" + this.Name;
			}

			return String.Empty;
		}
	}
}
