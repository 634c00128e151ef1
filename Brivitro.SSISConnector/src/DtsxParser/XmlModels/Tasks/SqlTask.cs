/*
 * Deserializes the SqlTaskData root element of the sqltask namespace into settings for the
 * connection, the statement source and logging. It also exposes the raw connection attribute as a
 * ConnectionField typed as DTSID, so callers can look the connection up by ID rather than by name.
 */
using Brivitro.SSISConnector.DtsxParser.Shared;
using System.Xml;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks
{
  [XmlType(Namespace = "www.microsoft.com/sqlserver/dts/tasks/sqltask")]
  [XmlRoot("SqlTaskData", Namespace = "www.microsoft.com/sqlserver/dts/tasks/sqltask", IsNullable = false)]
  public class SqlTask
  {
    /// <summary>
    /// Qualified form means this attribute must carry the sqltask namespace prefix; attributes
    /// below without a Form are read unprefixed.
    /// </summary>
    [XmlAttribute(AttributeName = "Connection", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
    public string ConnectionFieldValue { get; set; }

    private ConnectionField connectionField;

    [XmlIgnore]
    public ConnectionField ConnectionField
    {
      get
      {
        // Built lazily on first read from ConnectionFieldValue and then cached. A later change to
        // ConnectionFieldValue does not update an instance that has already been returned.
        if (connectionField == null)
        {
          connectionField = new ConnectionField() { Value = ConnectionFieldValue, ConnectionFieldType = Shared.ConnectionFieldType.DTSID };
        }

        return connectionField;
      }
      private set => ConnectionField = value;
    }

    /// <summary>
    /// Attribute text must exactly match DirectInput, FileConnection or Variable; any other value
    /// makes XmlSerializer throw during deserialization.
    /// </summary>
    [XmlAttribute(AttributeName = "SqlStmtSourceType", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
    public SourceTypeEnum SqlStatementSourceType { get; set; }

    /// <summary>
    /// Holds statement text, a file connection reference or a variable name, as chosen by
    /// SqlStatementSourceType.
    /// </summary>
    [XmlAttribute(AttributeName = "SqlStatementSource", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
    public string SqlStatementSource { get; set; }

    /// <summary>
    /// Integer attribute, so when it is absent the value stays 0.
    /// </summary>
    [XmlAttribute(AttributeName = "ServerVersion")]
    public int ServerVersion { get; set; }
    [XmlAttribute(AttributeName = "ExtendedLogging")]
    public bool ExtendedLogging { get; set; }

    [XmlAttribute(AttributeName = "LocalConnectionForLogging")]
    public string LocalConnectionForLogging { get; set; }

    [XmlAttribute(AttributeName = "TaskName")]
    public string TaskName { get; set; }

    [XmlAttribute(AttributeName = "IgnoreDatabasesInNotOnlineState")]
    public bool IgnoreDatabasesInNotOnlineState { get; set; }

    [XmlAttribute(AttributeName = "SQLTask")]
    public string SQLTask { get; set; }
  }
}
