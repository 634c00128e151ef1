/*
 * Builds the manager used for HTML export. It registers explorers for the bundled and the user
 * template folders, then the Vue transformers and the Vue customizer, so callers get one ready
 * manager.
 */
using Brivitro.Model.Enums;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Tools.Export.Universal.Customizers;
using Brivitro.App.Tools.Export.Universal.Explorers;
using Brivitro.App.Tools.Export.Universal.Transformers;

namespace Brivitro.App.Tools.Export.Universal
{
    public class TemplatesFactory
    {
        public static TemplatesManager MakeHtmlTemplatesManager(Form owner = null)
        {
            TemplatesManager templatesManager = new TemplatesManager();

            // The owner form is passed only to the path lookup for the bundled templates.
            var localTemplatesExplorer = new LocalTemplatesExplorer(Documentation.DocTemplateFile.GetTemplatesPath(DocFormatEnum.DocFormat.HTML, owner));
            templatesManager.RegisterTemplateExplorer(localTemplatesExplorer);

            var userTemplatesExplorer = new LocalTemplatesExplorer(Paths.GetUserTemplatesPath(DocFormatEnum.DocFormat.HTML));
            templatesManager.RegisterTemplateExplorer(userTemplatesExplorer);

            var vueTransformer = new VueTransformer(new JsonTransformer());
            templatesManager.RegisterTemplateTransformer("vue", vueTransformer);

            // The custom transformer wraps the shared Vue transformer plus the first bundled
            // template that names it; this is the default value when no bundled template does.
            var vueTemplate = localTemplatesExplorer.List().FirstOrDefault(x => x.TransformerName == "vue");
            templatesManager.RegisterTemplateTransformer("vue-custom", new VueCustomTransformer(vueTransformer, vueTemplate));

            templatesManager.RegisterTemplateCustomizer("vue", new VueCustomizer());
            return templatesManager;
        }
    }
}
