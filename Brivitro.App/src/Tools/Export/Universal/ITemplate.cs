/*
 * Readable template contract giving name, description, version, thumbnail and the names of its
 * transformer and customizer, with a settable validity flag paired with a settable exception for
 * the invalid case, and an Open call.
 */
using System;
using System.Drawing;
using Brivitro.App.Tools.Export.Universal.Storage;

namespace Brivitro.App.Tools.Export.Universal
{
    public interface ITemplate : IReadStorage
    {
        string Name { get; }
        string Description { get; }
        string TransformerName { get; }
        string CustomizerName { get; }
        string Version { get; }
        Image Thumbnail { get; }
        bool IsOpenable { get; }
        bool IsValid { get; set; }
        bool IsInUserTemplateDirectory { get; }
        Exception ExceptionWhenTemplateIsNotValid { get; set; }

        void Open();
    }
}
