/*
 * Base for dataset, linked service and pipeline models from both the Synapse and Data Factory
 * SDKs, copying name, description, folder and declared parameters. Each kind tags its parameters
 * with its own expression prefix: "@dataset().", "@linkedService()." or "@pipeline().parameters.".
 * Parameters stays an empty list when the source declares none. Linked service constructors leave
 * Description null.
 */
using Azure.Analytics.Synapse.Artifacts.Models;
using System.Collections.Generic;
using System.Linq;
using ParameterSpecification = Azure.Analytics.Synapse.Artifacts.Models.ParameterSpecification;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    public class Resource
    {
        public string Name { get; private set; }

        /// <summary>
        /// Folder name for Synapse datasets and pipelines, or an empty string when there is no
        /// folder. It stays null for Data Factory resources and linked services.
        /// </summary>
        public string Schema { get; private set; }

        public string Description { get; private set; }

        public List<Parameter> Parameters { get; private set; } = new List<Parameter>();

        public Resource(DatasetResource datasetResource)
        {
            Name = datasetResource.Name;
            Schema = datasetResource.Properties?.Folder?.Name ?? string.Empty;
            Description = datasetResource.Properties?.Description;
            // Properties is checked with ?. throughout, so a dataset without properties still gets
            // its name, an empty Schema and an empty parameter list.
            if (datasetResource.Properties?.Parameters != null)
            {
                Parameters = datasetResource.Properties.Parameters.Select(x => new Parameter("@dataset().", x)).ToList();
            }
        }
        /// <summary>
        /// Data Factory dataset: same as the Synapse version except that Schema is not set.
        /// </summary>
        public Resource(Microsoft.Azure.Management.DataFactory.Models.DatasetResource datasetResource)
        {
            Name = datasetResource.Name;
            Description = datasetResource.Properties?.Description;
            if (datasetResource.Properties?.Parameters != null)
            {
                Parameters = datasetResource.Properties.Parameters.Select(x => new Parameter("@dataset().", x)).ToList();
            }
        }

        public Resource(LinkedServiceResource linkedServiceResource)
        {
            Name = linkedServiceResource.Name;
            if (linkedServiceResource.Properties?.Parameters != null)
            {
                Parameters = linkedServiceResource.Properties.Parameters.Select(x => new Parameter("@linkedService().", x)).ToList();
            }
        }
        public Resource(Microsoft.Azure.Management.DataFactory.Models.LinkedServiceResource linkedServiceResource)
        {
            Name = linkedServiceResource.Name;
            if (linkedServiceResource.Properties?.Parameters != null)
            {
                Parameters = linkedServiceResource.Properties.Parameters.Select(x => new Parameter("@linkedService().", x)).ToList();
            }
        }

        /// <summary>
        /// On Synapse pipelines, Folder, Description and Parameters sit on the resource itself
        /// rather than under Properties.
        /// </summary>
        public Resource(PipelineResource pipelineResource)
        {
            Name = pipelineResource.Name;
            Schema = pipelineResource.Folder?.Name ?? string.Empty;
            Description = pipelineResource.Description;
            if (pipelineResource.Parameters != null)
            {
                Parameters = pipelineResource.Parameters.Select(x => new Parameter("@pipeline().parameters.", x)).ToList();
            }
        }
        public Resource(Microsoft.Azure.Management.DataFactory.Models.PipelineResource pipelineResource)
        {
            Name = pipelineResource.Name;
            Description = pipelineResource.Description;
            if (pipelineResource.Parameters != null)
            {
                Parameters = pipelineResource.Parameters.Select(x => new Parameter("@pipeline().parameters.", x)).ToList();
            }
        }
    }
}
