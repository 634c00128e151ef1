/*
 * Serializes one area of an export as a single XML element whose four values are attributes. The
 * empty constructor is what XmlSerializer uses when it reads the file back.
 */
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand
{
    /// <summary>
    /// An area the export includes, with the domain it belongs to.
    /// </summary>
    public class AreaModel
    {
        [XmlAttribute]
        public int Id { get; set; }

        [XmlAttribute]
        public bool IsSelected { get; set; }

        [XmlAttribute]
        public string Title { get; set; }

        [XmlAttribute]
        public int DomainId { get; set; }

        public AreaModel()
        {
        }

        /// <summary>
        /// Sets all four values at once, for building the model in code before it is written out.
        /// </summary>
        public AreaModel(int id, bool isSelected, string title, int domainId)
        {
            Id = id;
            IsSelected = isSelected;
            Title = title;
            DomainId = domainId;
        }
    }
}
