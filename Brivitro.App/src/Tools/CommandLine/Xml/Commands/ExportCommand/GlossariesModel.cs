/*
 * Adds a nested Terms element to the glossary settings. It is created at construction, so reading
 * it never needs a null check.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// Glossaries, with their terms.
    /// </summary>
    public class GlossariesModel : ExportElementModel
    {
        [XmlElement]
        public ExportElementModel Terms { get; set; } = new ExportElementModel();
    }
}
