/*
 * Bundles a Data Factory dataset with its linked service and copies out the dataset's name and
 * schema when it is built.
 */
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.Import.Models.AzureDataFactory
{
	public class AzureDataFactoryDatasetWithLinkedService
	{
		public DatasetResource Dataset { get; private set; }
		public LinkedServiceResource LinkedService { get; private set; }
		public string DatasetName { get; private set; }
		public string DatasetSchema { get; private set; }

		/// <summary>
		/// dataset must not be null, because its Name is read here. linkedService is only stored.
		/// </summary>
		public AzureDataFactoryDatasetWithLinkedService(DatasetResource dataset, LinkedServiceResource linkedService)
		{
			Dataset = dataset;
			LinkedService = linkedService;
			DatasetName = dataset.Name;
			// The dataset's folder name serves as the schema. It is an empty string when the
			// dataset has no properties or no folder.
			DatasetSchema = dataset.Properties?.Folder?.Name ?? "";
		}
	}
}
