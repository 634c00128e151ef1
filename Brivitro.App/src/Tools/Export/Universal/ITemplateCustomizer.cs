/*
 * Contract that tests whether a template can be customized for a destination type and customizes
 * into an IStorage, returning a string; custom data and owner form are optional.
 */
using Brivitro.App.Tools.Export.Universal.Storage;
using System.Windows.Forms;

namespace Brivitro.App.Tools.Export.Universal
{
    public interface ITemplateCustomizer
    {
        bool IsCustomizable(ITemplate template, System.Type destination);
        string Customize(ITemplate template, IStorage destination, object customData = null, Form owner = null);
    }
}
