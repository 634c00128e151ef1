using System.Collections.Generic;
using System.Linq;
using Microsoft.OpenApi.Models;

namespace Brivitro.App.Data.OpenAPI
{
    /// <summary>
    /// One operation of an OpenAPI document: the path, its path item and the operation of one HTTP
    /// method on it. Each operation becomes one imported object.
    /// </summary>
    public class OpenAPIPathOperationItem
    {
        public string Path { get; }
        public OpenApiPathItem PathItem { get; }
        public OperationType OperationType { get; }
        public OpenApiOperation Operation { get; }

        /// <summary>
        /// The method and the path, e.g. "GET /pets/{petId}".
        /// </summary>
        public string Name => $"{OperationType.ToString().ToUpperInvariant()} {Path}";

        /// <summary>
        /// The document's operationId, or the name when the operation has none.
        /// </summary>
        public string OperationExternalId => string.IsNullOrEmpty(Operation?.OperationId) ? Name : Operation.OperationId;

        public OpenAPIPathOperationItem(string path, OpenApiPathItem pathItem, OperationType operationType, OpenApiOperation operation)
        {
            Path = path;
            PathItem = pathItem;
            OperationType = operationType;
            Operation = operation;
        }

        /// <summary>
        /// Every operation of every path, in document order.
        /// </summary>
        public static IEnumerable<OpenAPIPathOperationItem> FromOpenAPIDocument(OpenApiDocument openApiDocument)
        {
            if (openApiDocument?.Paths == null)
            {
                return Enumerable.Empty<OpenAPIPathOperationItem>();
            }

            return openApiDocument.Paths
                .Where(path => path.Value?.Operations != null)
                .SelectMany(path => path.Value.Operations
                    .Select(operation => new OpenAPIPathOperationItem(path.Key, path.Value, operation.Key, operation.Value)));
        }
    }
}
