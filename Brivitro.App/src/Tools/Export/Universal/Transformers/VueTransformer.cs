using Brivitro.App.Tools.Export.Universal.Explorers;
using Brivitro.App.Tools.Export.Universal.Storage;
using System.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers
{
    /// <summary>
    /// Exports with a Vue template: the template's files (its web application) are copied to the
    /// destination, without its template.json, and the JSON data it reads is written beside them.
    /// </summary>
    public class VueTransformer : ITemplateTransformer
    {
        private readonly JsonTransformer jsonTransformer;

        public VueTransformer(JsonTransformer jsonTransformer)
        {
            this.jsonTransformer = jsonTransformer;
        }

        public void Export(ITemplate template, IStorage destination, IProgressTracker progress = null, object options = null)
        {
            progress?.Report("Copying the template...", 0);
            CopyTemplateFiles(template, destination);
            jsonTransformer.Export(template, destination, progress, options);
        }

        internal static void CopyTemplateFiles(IReadStorage template, IStorage destination)
        {
            foreach (var file in template.ListFiles().Where(f => f != LocalTemplate.MANIFEST_FILE_NAME))
            {
                using var input = template.OpenRead(file);
                using var output = destination.OpenWrite(file);
                input.CopyTo(output);
            }
        }
    }
}
