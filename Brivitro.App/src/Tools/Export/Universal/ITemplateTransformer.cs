/*
 * Contract exporting a template into an IStorage, with optional progress tracking and untyped
 * options.
 */
using Brivitro.App.Tools.Export.Universal.Storage;

namespace Brivitro.App.Tools.Export.Universal
{
    public interface ITemplateTransformer
    {
        void Export(ITemplate template, IStorage destination, IProgressTracker progress = null, object options = null);
    }
}
