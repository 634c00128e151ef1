/*
 * Model for a package's top-level Executable element in the DTS namespace. It holds the element's
 * qualified attributes, connection managers, child executables, properties, property expressions,
 * variables and package parameters. Connection managers and child executables each expose two
 * properties over one backing list, so the list is filled whether the XML wraps the items in a
 * container element or lists them bare. After deserialization, the two lookup methods find a
 * connection manager in this package's list or in a project list the caller passes. They turn the
 * match into a Connection through Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Brivitro.SSISConnector.DtsxParser.XmlModels
{
    [XmlRoot(ElementName = "Executable", Namespace = "www.microsoft.com/SqlServer/Dts")]
    public class PackageExecutable
    {
        [XmlAttribute(AttributeName = "DTS", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string DTS { get; set; }

        /// <summary>
        /// From here on the attributes are qualified, so the XML must carry the DTS prefix, as in
        /// DTS:refId; an unprefixed refId is left null.
        /// </summary>
        [XmlAttribute(AttributeName = "refId", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string RefId { get; set; }

        [XmlAttribute(AttributeName = "CreationDate", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string CreationDate { get; set; }

        [XmlAttribute(AttributeName = "CreationName", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string CreationName { get; set; }

        [XmlAttribute(AttributeName = "DTSID", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string DTSID { get; set; }

        [XmlAttribute(AttributeName = "ExecutableType", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string ExecutableType { get; set; }

        [XmlAttribute(AttributeName = "LastModifiedProductVersion", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string LastModifiedProductVersion { get; set; }

        [XmlAttribute(AttributeName = "LocaleID", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string LocaleID { get; set; }

        [XmlAttribute(AttributeName = "ObjectName", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string ObjectName { get; set; }

        [XmlAttribute(AttributeName = "PackageType", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string PackageType { get; set; }

        [XmlAttribute(AttributeName = "VersionBuild", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string VersionBuild { get; set; }

        [XmlAttribute(AttributeName = "VersionGUID", Namespace = "www.microsoft.com/SqlServer/Dts", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string VersionGUID { get; set; }

        /// <summary>
        /// Shared by ConnectionManagers and ConnectionManager; reading either returns this same
        /// list, and setting either replaces it for both.
        /// </summary>
        private List<ConnectionManager> connectionManagers;
        [XmlArray(ElementName = "ConnectionManagers")]
        [XmlArrayItem(ElementName = "ConnectionManager", IsNullable = false)]
        public List<ConnectionManager> ConnectionManagers
        {
            get { return connectionManagers; }
            set { connectionManagers = value; }
        }

        /// <summary>
        /// Binds ConnectionManager elements that sit directly under Executable with no
        /// ConnectionManagers wrapper.
        /// </summary>
        [XmlElement("ConnectionManager")]
        public List<ConnectionManager> ConnectionManager
        {
            get { return connectionManagers; }
            set { connectionManagers = value; }
        }

        /// <summary>
        /// Shared by Executables and Executable in the same way; child items are
        /// NonPackageExecutable, not PackageExecutable.
        /// </summary>
        private List<NonPackageExecutable> executables;
        [XmlArray(ElementName = "Executables")]
        [XmlArrayItem(ElementName = "Executable", IsNullable = false)]
        public List<NonPackageExecutable> Executables
        {
            get { return executables; }
            set { executables = value; }
        }

        [XmlElement(ElementName = "Executable")]
        public List<NonPackageExecutable> Executable
        {
            get { return executables; }
            set { executables = value; }
        }

        [XmlElement("Property")]
        public List<Property> Property { get; set; }

        [XmlElement("PropertyExpression")]
        public List<PropertyExpression> PropertyExpression { get; set; }

        [XmlArray(ElementName = "Variables")]
        [XmlArrayItem(ElementName = "Variable")]
        public List<Variable> Variables { get; set; }

        [XmlArray(ElementName = "PackageParameters")]
        [XmlArrayItem(ElementName = "PackageParameter")]
        public List<PackageParameter> PackageParameters { get; set; }

        /// <summary>
        /// Resolves a reference such as Package.ConnectionManagers[Src]. The text inside the first
        /// brackets is the object name, and the text before the first dot is the scope. Package
        /// searches ConnectionManagers and Project searches projectConnectionManagers, comparing
        /// ObjectName case-sensitively and taking the first match. Returns null when there are no
        /// brackets, the scope is anything else, the chosen list is null or nothing matches.
        /// </summary>
        public Connection GetConnectionWithRefId(string connectionManagerRefId, List<ConnectionManager> projectConnectionManagers)
        {
            // The non-greedy capture stops at the first closing bracket, so
            // Project.ConnectionManagers[A][B] yields the name A.
            Regex regex = new Regex(@"\[(.*?)\]");
            Match match = regex.Match(connectionManagerRefId);
            if (!match.Success)
            {
                return null;
            }
            string objectName = match.Groups[1].Value;
            ConnectionManager connectionManager = null;
            // Only the first dot-separated segment is checked, so Package.ConnectionManagers[a.b]
            // still has scope Package and name a.b.
            var container = connectionManagerRefId.Split('.');
            if (container[0].Equals("Package") && ConnectionManagers != null)
            {
                connectionManager = ConnectionManagers.Where(x => x.ObjectName.Equals(objectName)).FirstOrDefault();
            }
            else if (container[0].Equals("Project") && projectConnectionManagers != null)
            {
                connectionManager = projectConnectionManagers.Where(x => x.ObjectName.Equals(objectName)).FirstOrDefault();
            }
            if (connectionManager == null)
            {
                return null;
            }
            Connection connection = new Connection();
            connection.Init(connectionManager);
            // When Init fills none of Database, Host or Table, the raw connection string from the
            // manager's object data is copied into Host. If that string is also absent, all three
            // stay null and the Connection is still returned.
            if ((connection.Database == null && connection.Host == null && connection.Table == null) && (connectionManager != null))
            {
                if (connectionManager.ObjectDataType?.ConnectionManager?.ConnectionString != null)
                {
                    connection.Host = connectionManager.ObjectDataType.ConnectionManager.ConnectionString;
                }
            }
            return connection;
        }

        /// <summary>
        /// Searches this package's list, then projectConnectionManagers, treating either null list
        /// as empty. On a shared DTSID the package entry wins because it comes first. No
        /// connection-string fallback into Host is applied here.
        /// </summary>
        public Connection GetConnectionWithDtsID(string connectionManagerDtsId, List<ConnectionManager> projectConnectionManagers)
        {
            ConnectionManager connectionManager = (ConnectionManagers ?? new List<ConnectionManager>()).Concat(projectConnectionManagers ?? new List<ConnectionManager>()).Where(x => x.DTSID.Equals(connectionManagerDtsId)).FirstOrDefault();
            if (connectionManager == null)
            {
                return null;
            }
            Connection connection = new Connection();
            connection.Init(connectionManager);
            return connection;
        }
    }
}
