using System;
using Brivitro.App.Tools.Export.Universal.Storage;

namespace Brivitro.App.Tools.Export.Universal.Transformers
{
    /// <summary>
    /// Exports with a user's variant of the bundled Vue template: the bundled template is exported
    /// first, then the variant's own files (styles, logo ...) replace the files of the same name.
    /// </summary>
    public class VueCustomTransformer : ITemplateTransformer
    {
        private readonly VueTransformer vueTransformer;
        private readonly ITemplate baseTemplate;

        public VueCustomTransformer(VueTransformer vueTransformer, ITemplate baseTemplate)
        {
            this.vueTransformer = vueTransformer;
            this.baseTemplate = baseTemplate;
        }

        public void Export(ITemplate template, IStorage destination, IProgressTracker progress = null, object options = null)
        {
            if (baseTemplate == null)
            {
                throw new InvalidOperationException("The bundled Vue template that customized templates are based on was not found.");
            }

            vueTransformer.Export(baseTemplate, destination, progress, options);
            VueTransformer.CopyTemplateFiles(template, destination);
        }
    }
}
