// Stand-in for the RazorEngine.NetCore package: the service that compiles and runs templates.
using System;

namespace RazorEngine.Templating
{
    public interface IRazorEngineService
    {
        /// <summary>
        /// Renders the template with the model; the key names the compiled template in the cache.
        /// </summary>
        string RunCompile(string templateSource, string key, Type modelType = null, object model = null);
    }
}
