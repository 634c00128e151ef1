/*
 * Model for a BulkInsertTaskData element in its own task namespace, reading the source and
 * destination connection names and the destination table from qualified attributes. Two XmlIgnore
 * properties wrap the connection names in ConnectionField objects tagged as DTSID. Each object is
 * built on first read and then cached, so later reads return the same instance.
 */
using Brivitro.SSISConnector.DtsxParser.Shared;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
    [XmlType(Namespace = "www.microsoft.com/sqlserver/dts/tasks/bulkinserttask")]
    [XmlRoot(ElementName = "BulkInsertTaskData", Namespace = "www.microsoft.com/sqlserver/dts/tasks/bulkinserttask", IsNullable = false)]
    public class BulkInsertTask
    {
        [XmlAttribute(AttributeName = "SourceConnectionName", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string SourceConnectionName { get; set; }

        [XmlAttribute(AttributeName = "DestinationConnectionName", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string DestinationConnectionName { get; set; }

        [XmlAttribute(AttributeName = "DestinationTableName", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string DestinationTableName { get; set; }

        /// <summary>
        /// Cache for SourceConnectionField; null until the getter first runs.
        /// </summary>
        ConnectionField sourceConnectionField;
        [XmlIgnore]
        public ConnectionField SourceConnectionField
        {
            get
            {
                // Built once from whatever SourceConnectionName holds at that moment. Later
                // changes to SourceConnectionName are not seen, and a null name yields a
                // ConnectionField whose Value is null.
                if (sourceConnectionField == null)
                {
                    ConnectionField connectionField = new ConnectionField()
                    {
                        Value = this.SourceConnectionName,
                        ConnectionFieldType = ConnectionFieldType.DTSID
                    };
                    this.sourceConnectionField = connectionField;
                }
                return this.sourceConnectionField;
            }
            private set
            {
                this.SourceConnectionField = value;
            }
        }

        ConnectionField destinationConnectionField;
        [XmlIgnore]
        public ConnectionField DestinationConnectionField
        {
            get
            {
                // Same lazy build as the source field: the first read fixes Value from
                // DestinationConnectionName and tags it as DTSID.
                if (destinationConnectionField == null)
                {
                    ConnectionField connectionField = new ConnectionField()
                    {
                        Value = this.DestinationConnectionName,
                        ConnectionFieldType = ConnectionFieldType.DTSID
                    };
                    this.destinationConnectionField = connectionField;
                }
                return this.destinationConnectionField;
            }
            private set
            {
                this.DestinationConnectionField = value;
            }
        }
    }
}
