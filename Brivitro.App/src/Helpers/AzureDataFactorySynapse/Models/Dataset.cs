/*
 * Builds a dataset description from either a Synapse or a Data Factory dataset resource: it finds
 * the linked service the dataset points to, reads its columns from the schema, and derives source
 * object details from the dataset properties and that linked service's connection details. The
 * constructors run these steps in that order because the source object details need the resolved
 * linked service; when none is found, SourceObjectDetails stays null. Column extraction swallows
 * parsing errors, so a schema it cannot read leaves Columns empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Azure.Analytics.Synapse.Artifacts;
using Azure.Analytics.Synapse.Artifacts.Models;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails;
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper;
using Brivitro.Shared.Enums;
using Microsoft.Azure.Management.DataFactory.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
	public class Dataset : Resource
	{
		/// <summary>
		/// Set only when a linked service with a matching name is found in the list passed to the
		/// constructor.
		/// </summary>
		public LinkedServiceWithReference LinkedService { get; private set; }
		public AzureConnectionDetails.AzureSourceObjectDetails SourceObjectDetails { get; private set; }

		public List<Column> Columns { get; private set; } = new List<Column>();
		public Dataset(Azure.Analytics.Synapse.Artifacts.Models.DatasetResource datasetResource, IEnumerable<LinkedService> linkedServices) : base(datasetResource)
		{
			if (datasetResource?.Properties?.LinkedServiceName != null)
			{
				this.ExtractLinkedService(datasetResource?.Properties?.LinkedServiceName, linkedServices);
			}

			this.ExtractColumnsFromSchema(datasetResource);

			if (datasetResource?.Properties != null)
			{
				if (this.LinkedService?.LinkedService != null)
				{
					this.SourceObjectDetails = AzureSourceObjectDetailsFactory.GetSourceObjectDetails(datasetResource.Properties, this.LinkedService.LinkedService.ConnectionDetails);
				}
			}
		}

		public Dataset(Microsoft.Azure.Management.DataFactory.Models.DatasetResource datasetResource, IEnumerable<LinkedService> linkedServices) : base(datasetResource)
		{
			if (datasetResource?.Properties?.LinkedServiceName != null)
			{
				this.ExtractLinkedService(datasetResource?.Properties?.LinkedServiceName, linkedServices);
			}

			this.ExtractColumnsFromSchema(datasetResource);

			if (datasetResource?.Properties != null)
			{
				if (this.LinkedService?.LinkedService != null)
				{
					this.SourceObjectDetails = AzureSourceObjectDetailsFactory.GetSourceObjectDetails(datasetResource.Properties, this.LinkedService.LinkedService.ConnectionDetails);
				}
			}
		}

		/// <summary>
		/// Takes the first linked service whose name equals the reference name exactly,
		/// case-sensitively, and wraps it with the reference so its parameters receive the
		/// reference's arguments; a null list, null reference, empty name or no match leaves
		/// LinkedService null.
		/// </summary>
		private void ExtractLinkedService(Azure.Analytics.Synapse.Artifacts.Models.LinkedServiceReference linkedServiceReference, IEnumerable<LinkedService> linkedServices)
		{
			var linkedServiceName = linkedServiceReference?.ReferenceName;
			if (linkedServices != null && linkedServiceReference != null && !String.IsNullOrEmpty(linkedServiceName))
			{
				var linkedService = linkedServices.FirstOrDefault(x => x.Name != null && x.Name.Equals(linkedServiceName));
				if (linkedService != null)
				{
					this.LinkedService = new LinkedServiceWithReference(linkedService, linkedServiceReference);
				}
			}
		}

		/// <summary>
		/// Data Factory counterpart of the lookup above, with the same matching and null handling.
		/// </summary>
		private void ExtractLinkedService(Microsoft.Azure.Management.DataFactory.Models.LinkedServiceReference linkedServiceReference, IEnumerable<LinkedService> linkedServices)
		{
			var linkedServiceName = linkedServiceReference?.ReferenceName;
			if (linkedServices != null && linkedServiceReference != null && !String.IsNullOrEmpty(linkedServiceName))
			{
				var linkedService = linkedServices.FirstOrDefault(x => x.Name != null && x.Name.Equals(linkedServiceName));
				if (linkedService != null)
				{
					this.LinkedService = new LinkedServiceWithReference(linkedService, linkedServiceReference);
				}
			}
		}

		/// <summary>
		/// Synapse schemas arrive as an array of dictionaries; each entry with string "name" and
		/// "type" values becomes a View column, and entries missing either are skipped. Every
		/// element is cast to a dictionary before any column is added, so a single element of
		/// another type throws inside the try and leaves Columns empty.
		/// </summary>
		private void ExtractColumnsFromSchema(Azure.Analytics.Synapse.Artifacts.Models.DatasetResource datasetResource)
		{
			try
			{
				// Get columns from schema, which can be in different formats
				if (datasetResource.Properties?.Schema is object[] elements)
				{
					// List of dictionaries
					foreach (var element in elements.Select(element => (Dictionary<string, object>)element).ToArray())
					{
						if (element.TryGetValue("name", out var elementName) && element.TryGetValue("type", out var elementType))
						{
							if ((elementName is string name) && (elementType is string type))
							{
								this.Columns.Add(new Column(name, type));
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// For Json, Orc and Avro datasets a format-specific schema helper parses the schema text;
		/// for other types a non-empty JArray is deserialized into schema elements. Either way
		/// Columns is replaced as a whole, so a failure before assignment keeps the empty list.
		/// </summary>
		private void ExtractColumnsFromSchema(Microsoft.Azure.Management.DataFactory.Models.DatasetResource datasetResource)
		{
			var schema = datasetResource.Properties?.Schema;
			if (schema != null)
			{
				try
				{
					if (datasetResource.Properties is Microsoft.Azure.Management.DataFactory.Models.JsonDataset || datasetResource.Properties is Microsoft.Azure.Management.DataFactory.Models.OrcDataset || datasetResource.Properties is Microsoft.Azure.Management.DataFactory.Models.AvroDataset)
					{
						var schemaHelper = SchemaHelperFactory.GetSchemaHelper(datasetResource.Properties);
						if (schemaHelper != null)
						{
							this.Columns = schemaHelper.GetColumns(schema.ToString()).ToList();
						}
					}
					else if (schema is JArray jArray && jArray.Any())
					{
						// List of dictionaries
						var columns = JsonConvert.DeserializeObject<List<Microsoft.Azure.Management.DataFactory.Models.DatasetSchemaDataElement>>(schema.ToString());
						if (columns != null)
						{
							this.Columns = columns.Select(x => new Column(x, SharedObjectSubtypeEnum.ObjectSubtype.View)).ToList();
						}
					}
				}
				catch (Exception)
				{

				}
			}
		}
	}
}
