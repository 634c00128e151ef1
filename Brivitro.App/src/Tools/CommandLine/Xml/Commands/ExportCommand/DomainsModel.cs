using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// The domains the export includes.
    /// </summary>
    public class DomainsModel
    {
        [XmlElement("Domain")]
        public List<DomainModel> Domains { get; set; } = new List<DomainModel>();
    }
}
