using Brivitro.App.Tools.TemplateEditor;

namespace Brivitro.App.Documentation.Template.PdfTemplate.Model.ChildModels
{
    /// <summary>
    /// The localized names of the template's data, as a part of the template editor's tree.
    /// </summary>
    public class DataNamesModel : Element
    {
    }
}
