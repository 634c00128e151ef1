/*
 * Each entry is written as a repeated Documentation element without a wrapper element, and the
 * list starts empty rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// The documentations the export includes.
    /// </summary>
    public class DocumentationsModel
    {
        [XmlElement("Documentation")]
        public List<DocumentationModelBase> Documentations { get; set; } = new List<DocumentationModelBase>();
    }
}
