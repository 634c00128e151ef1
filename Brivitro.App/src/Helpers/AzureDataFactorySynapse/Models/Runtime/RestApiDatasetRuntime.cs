/*
 * Describes a REST call as a dataset. Its constructor sets the base properties itself instead of
 * calling the base constructor with them, so IsFile stays false and SourceQuery is not copied from
 * the dataset. Name becomes the URL path without its query string, then a space, then the request
 * method.
 */
using System;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime
{
    public class RestApiDatasetRuntime : DatasetRuntime
    {
        public override sealed string ObjectName => Name;
        public string RequestMethod { get; private set; }
        public string UrlWithoutQuery { get; private set; }

        public RestApiDatasetRuntime(DatasetTypeEnum datasetType, LinkedServiceRuntime linkedService, DatasetWithReference dataset, string schema, string name, string requestMethod)
        {
            this.Dataset = dataset.Dataset;
            DatasetType = datasetType;
            LinkedService = linkedService;
            Schema = schema;
            // Host and name are concatenated before parsing; if that is not an absolute URI, the
            // raw pieces are used instead.
            try
            {
                // A null host or name counts as an empty string, so the Uri constructor gets only
                // the part that is present.
                Uri fullUri = new Uri((linkedService.ConnectionDetails?.Host ?? "") + (name ?? ""));
                UrlWithoutQuery = fullUri.GetLeftPart(UriPartial.Path);
                // Removing the scheme and authority leaves only the path. A host of scheme,
                // authority and "/a" with name "/b?x=1" and method GET gives Name "/a/b GET".
                Name = UrlWithoutQuery.Replace(fullUri.GetLeftPart(UriPartial.Authority), "") + " " + requestMethod;
            }
            catch (Exception)
            {
                UrlWithoutQuery = linkedService.ConnectionDetails?.Host + name;
                Name = name + " " + requestMethod;
            }
            RequestMethod = requestMethod;
        }
    }
}
