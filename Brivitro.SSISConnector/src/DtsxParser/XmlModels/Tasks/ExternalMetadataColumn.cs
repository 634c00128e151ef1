/*
 * Maps an externalMetadataColumn element, reading refId, dataType, name and length as unqualified
 * string attributes, so length is not parsed into a number here. The remaining properties carry no
 * XML attribute, so XmlSerializer treats them as child elements of the same name. They hold table,
 * file, position, object type and subtype details for the column.
 */
using System.Xml.Serialization;
using Brivitro.Shared.Enums;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(TypeName = "PipelineComponentExternalMetadataColumnType", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class ExternalMetadataColumn
    {
        [XmlAttribute(AttributeName = "refId")]
        public string RefId { get; set; }
        [XmlAttribute(AttributeName = "dataType")]
        public string DataType { get; set; }
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }
        [XmlAttribute(AttributeName = "length")]
        public string Length { get; set; }

        public string TableExternalId { get; set; }
        public string ExternalId { get; set; }
        public string TableName { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Null means no position, which stays distinct from position 0.
        /// </summary>
        public int? Position { get; set; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtype { get; set; }
    }
}
