using Brivitro.App.Tools.TemplateEditor;

namespace Brivitro.App.Documentation.Template.PdfTemplate.Model.ChildModels
{
    /// <summary>
    /// The localized names of the template's headings, as a part of the template editor's tree.
    /// </summary>
    public class HeadingsNamesModel : Element
    {
    }
}
