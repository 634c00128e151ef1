using System;
using System.Net.Http;

namespace Brivitro.Import.Helpers.Elasticsearch
{
    public static class ElasticsearchExceptionsHandler
    {
        /// <summary>
        /// True when the exception or any of its inner exceptions is an HttpRequestException, which
        /// means the request did not reach a working Elasticsearch endpoint.
        /// </summary>
        public static bool IsHttpExceptionInStack(Exception exception)
        {
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (current is HttpRequestException)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
