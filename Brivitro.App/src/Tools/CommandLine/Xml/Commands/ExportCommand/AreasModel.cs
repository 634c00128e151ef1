using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// The areas the export includes.
    /// </summary>
    public class AreasModel
    {
        [XmlElement("Area")]
        public List<AreaModel> Areas { get; set; } = new List<AreaModel>();
    }
}
