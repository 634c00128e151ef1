/*
 * Finds, loads, validates and reads custom connector definitions, which are XML files with the
 * .brivitrocon extension kept in a per-version folder under the user's application data. Each file
 * is parsed into an XmlDocument and checked against the XSD that sits beside the assembly. It is
 * then read with XPath in the connector namespace to build CustomConnectorQuery objects. Those
 * queries feed both the prohibited-word check and the dictionary of profiling commands, and the
 * commands can also come from a connector stored in the repository. Load and enumeration errors
 * are rethrown as CustomConnectorException with the original message.
 */
using Brivitro.Model.Data.CustomConnectors;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using Brivitro.App.Classes.Synchronize;
using System.Text.RegularExpressions;

namespace Brivitro.App.Helpers.CustomConnectors
{
    public static class CustomConnectorFileHelper
    {
        /// <summary>
        /// Words that mark a query as able to change data or the server.
        /// CheckIfContainsQueriesWithProhibitedWords matches them as whole words in any letter
        /// case.
        /// </summary>
        public readonly static List<string> queryProhibitedWords = new List<string>(31)
        {
             "update",
             "delete",
             "drop",
             "exec",
             "insert",
             "dump",
             "exit",
             "execute",
             "cursor",
             "create",
             "commit",
             "backup",
             "alter",
             "rename",
             "truncate",
             "declare",
             "save",
             "restore",
             "shutdown",
             "grant",
             "revoke",
             "begin",
             "rollback",
             "merge",
             "use",
             "replace",
             "call",
             "prepare",
             "start",
             "kill",
             "describe"
        };

        /// <summary>
        /// Root element of a connector document, written with the ns prefix that each XPath lookup
        /// below binds to the connector namespace.
        /// </summary>
        public const string MAIN_SECTION_NAME = "ns:CustomConnectorConfig";

        /// <summary>
        /// Major number of this assembly's version, which selects the versioned connectors folder,
        /// so each major version reads its own folder.
        /// </summary>
        public static int VersionMajor => Assembly.GetExecutingAssembly().GetName().Version.Major;

        public static IEnumerable<FileInfo> GetCustomConnectorFiles()
        {
            // When the folder cannot be resolved, the path is empty and the result is an empty
            // list rather than an exception.
            var customConnectorsFolderPath = GetCustomConnectorsFolderPath(VersionMajor);
            return GetCustomConnectorFilesPaths(customConnectorsFolderPath);
        }
        
        public static XmlDocument LoadCustomConnectorFile(string path)
        {
            var xmlDocument = new XmlDocument();
            // Any parse or I/O error is rethrown as CustomConnectorException carrying only the
            // original message, so callers deal with one exception type; the inner exception is
            // not kept.
            try
            {
                xmlDocument.Load(path);
            }
            catch (Exception ex)
            {
                throw new CustomConnectorException(ex.Message);
            }
            return xmlDocument;
        }

        public static void IsCustomConnectorXmlDocumentValid(XmlDocument xmlDocument)
        {
            // The schema file must sit next to the executing assembly, because
            // LoadCustomConnectorSchema returns null when the file is absent.
            var schemaSet = LoadCustomConnectorSchema(
                Path.GetFullPath(
                    Path.Combine(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                        "CustomConnectorSchema.xsd")));
            xmlDocument.Schemas.Add(schemaSet);
            // Validation problems reach ValidationEventHandler, which raises
            // CustomConnectorException. This method therefore reports an invalid document by
            // throwing and returns normally when no event is raised.
            xmlDocument.Validate(ValidationEventHandler);
        }

        private static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            XmlSeverityType type = XmlSeverityType.Warning;
            if (Enum.TryParse("Error", out type))
            {
                if (type == XmlSeverityType.Error)
                {
                    throw new CustomConnectorException(e.Message);
                }
            }
        }

        public static XmlSchemaSet LoadCustomConnectorSchema(string path)
        {
            try
            {
                // A missing schema file gives null instead of an exception, while errors reading
                // or compiling an existing schema are rethrown as CustomConnectorException.
                if (File.Exists(path))
                {
                    var schemaSet = new XmlSchemaSet();
                    // The target namespace is the same one that every XPath lookup here binds to
                    // the ns prefix.
                    schemaSet.Add("http://brivitro.com/custom-connector", path);
                    return schemaSet;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new CustomConnectorException(ex.Message);
            }
        }

        public static byte[] LoadFileBytes(string path)
        {
            // Unlike LoadCustomConnectorFile, this method passes I/O exceptions through without
            // wrapping them.
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Returns an empty string instead of throwing when the folder cannot be resolved or
        /// created, and callers treat empty as "no folder". A null version gives the unversioned
        /// "Brivitro" folder, and 8 gives "Brivitro 8".
        /// </summary>
        public static string GetCustomConnectorsFolderPath(int? version, bool createFolderIfNotExists = true)
        {
            try
            {
                var appDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (string.IsNullOrWhiteSpace(appDataFolderPath))
                {
                    return string.Empty;
                }
                var customConnectorsMainFolderPath = Path.Combine(
                    appDataFolderPath,
                    version != null ? $"Brivitro {version}" : "Brivitro",
                    "Connectors");
                // When createFolderIfNotExists is false, the path is returned even if the folder
                // does not exist yet, so callers must check that it exists.
                if (createFolderIfNotExists && !Directory.Exists(customConnectorsMainFolderPath))
                {
                    Directory.CreateDirectory(customConnectorsMainFolderPath);
                }
                return customConnectorsMainFolderPath;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Copies bundled .brivitrocon files from the Connectors folder beside the executable into
        /// the user folder, never overwriting a file already there, so user edits survive. All
        /// errors are swallowed.
        /// </summary>
        public static void CopyConnectorsFromPortableInstaller(int? version)
        {
            try
            {
                // The path is requested without creating the folder, so the folder is created
                // below only once a bundled Connectors folder is known to exist.
                var customConnectorsMainFolderPath = GetCustomConnectorsFolderPath(version, false);
                var exeFolderPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                var connectorsFolderPath = Path.Combine(exeFolderPath, "Connectors");
                
                if (!Directory.Exists(connectorsFolderPath))
                {
                    return;
                }

                if (!Directory.Exists(customConnectorsMainFolderPath))
                {
                    Directory.CreateDirectory(customConnectorsMainFolderPath);
                }

                if (!Directory.Exists(customConnectorsMainFolderPath))
                {
                    return;
                }

                // Only the top level of the bundled folder is searched.
                var files = Directory.GetFiles(connectorsFolderPath, "*.brivitrocon");

                foreach (var file in files)
                {
                    var fileName = Path.GetFileName(file);
                    var connectorFilePath = Path.Combine(customConnectorsMainFolderPath, fileName);

                    if (!File.Exists(connectorFilePath))
                        File.Copy(file, connectorFilePath);
                }

                return;
            }
            catch
            {
                return;
            }
        }

        private static IEnumerable<FileInfo> GetCustomConnectorFilesPaths(string customConnectorsFolderPath)
        {
            var customConnectorFiles = new List<FileInfo>();
            // An empty path or a missing folder gives an empty list rather than an error, so a
            // user folder with nothing in it simply has no connectors.
            if (string.IsNullOrEmpty(customConnectorsFolderPath) || !Directory.Exists(customConnectorsFolderPath))
            {
                return customConnectorFiles;
            }
            try
            {
                // Returns only top-level files with the .brivitrocon extension, and enumeration
                // errors become CustomConnectorException.
                return new DirectoryInfo(customConnectorsFolderPath).GetFiles("*.brivitrocon").ToList();
            }
            catch (Exception ex)
            {
                throw new CustomConnectorException(ex.Message);
            }
        }
        public static string GetConnectorValue(XmlDocument xmlDocument, string name)
        {
            // name is appended to the root path as a child step, so it needs the ns prefix to
            // match an element in the connector namespace. When no node matches, the method
            // returns an empty string.
            var nsmgr = new XmlNamespaceManager(xmlDocument.NameTable);
            nsmgr.AddNamespace("ns", "http://brivitro.com/custom-connector");

            var node = xmlDocument.SelectSingleNode(MAIN_SECTION_NAME + "/" + name, nsmgr);
            if (node != null)
            {
                return node.InnerText;
            }
            return string.Empty;
        }

        public static IEnumerable<string> GetQueriesValues(XmlDocument xmlDocument, string section, string name, string queryName = null)
        {
            var nsmgr = new XmlNamespaceManager(xmlDocument.NameTable);
            nsmgr.AddNamespace("ns", "http://brivitro.com/custom-connector");
            // Without queryName, every Query element under section/name is returned. With it, only
            // Query elements whose name attribute equals queryName exactly are returned; for
            // example, TABLE selects name='TABLE'. SelectNodes runs at once, but the InnerText
            // projection is deferred until the result is enumerated.
            if (queryName == null)
            {
                return xmlDocument.SelectNodes($"{MAIN_SECTION_NAME}/{section}/{name}/ns:Query", nsmgr)
                    .Cast<XmlNode>()
                    .Select(node => node.InnerText);
            }
            else
            {
                return xmlDocument.SelectNodes($"{MAIN_SECTION_NAME}/{section}/{name}/ns:Query[@name='{queryName}']", nsmgr)
                    .Cast<XmlNode>()
                    .Select(node => node.InnerText);
            }
        }

        public static IEnumerable<(string type, string query)> GetQueriesValuesWithTypes(XmlDocument xmlDocument, string section)
        {
            var nsmgr = new XmlNamespaceManager(xmlDocument.NameTable);
            nsmgr.AddNamespace("ns", "http://brivitro.com/custom-connector");
            // Only Query elements that carry a name attribute are selected, so the attribute
            // lookup below always finds one, and its value becomes the type element of each pair.
            return xmlDocument.SelectNodes($"{MAIN_SECTION_NAME}/{section}/ns:Query[@name]", nsmgr)
                .Cast<XmlNode>()
                .Select(node => (type: node.Attributes["name"].Value, query: node.InnerText));
        }

        public static List<CustomConnectorQuery> LoadQueriesFromXmlFile(XmlDocument xmlDocument)
        {
            // Each metadata section maps to a fixed query name. Object queries are split by their
            // name attribute into function, procedure, table and view, so an ObjectsQueries entry
            // with any other name, or with no name, is not loaded.
            var queries = new List<CustomConnectorQuery>();

            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:ColumnsQueries", null).Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.Columns, x, null)));
            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:DependenciesQueries", null).Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.Dependencies, x, null)));
            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:ObjectsQueries", "FUNCTION").Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.Objects, x, SharedObjectTypeEnum.ObjectType.Function)));
            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:ObjectsQueries", "PROCEDURE").Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.Objects, x, SharedObjectTypeEnum.ObjectType.Procedure)));
            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:ObjectsQueries", "TABLE").Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.Objects, x, SharedObjectTypeEnum.ObjectType.Table)));
            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:ObjectsQueries", "VIEW").Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.Objects, x, SharedObjectTypeEnum.ObjectType.View)));
            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:RelationshipsQueries", null).Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.Relationships, x, null)));
            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:TriggersQueries", null).Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.Triggers, x, null)));
            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:ParametersQueries", null).Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.Parameters, x, null)));
            queries.AddRange(GetQueriesValues(xmlDocument, "ns:MetadataQueries", "ns:UniqueConstraintsQueries", null).Select(x => new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Metadata, CustomConnectorQueryNameEnum.CustomConnectorQueryName.UniqueConstraints, x, null)));

            // Profiling and PK/FK test queries take their query name from the name attribute.
            // Enum.TryParse here is case-sensitive, so a name that is unknown or cased differently
            // from a CustomConnectorQueryName member is skipped without error.
            foreach (var query in GetQueriesValuesWithTypes(xmlDocument, "ns:ProfilingQueries"))
            {
                CustomConnectorQueryNameEnum.CustomConnectorQueryName queryName;
                var resultEnumParse = Enum.TryParse(query.type, out queryName);
                if (resultEnumParse)
                {
                    queries.Add(new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Profiling, queryName, query.query, null));
                }
            }

            foreach (var query in GetQueriesValuesWithTypes(xmlDocument, "ns:PKFKTestsQueries"))
            {
                CustomConnectorQueryNameEnum.CustomConnectorQueryName queryName;
                var resultEnumParse = Enum.TryParse(query.type, out queryName);
                if (resultEnumParse)
                {
                    queries.Add(new CustomConnectorQuery(CustomConnectorQueryTypeEnum.CustomConnectorQueryType.PkFkProcessor, queryName, query.query, null));
                }
            }

            return queries;
        }

        public static bool CheckIfContainsQueriesWithProhibitedWords(XmlDocument xmlDocument)
        {
            var queries = LoadQueriesFromXmlFile(xmlDocument);
            var lowerCaseProhibitedWords = queryProhibitedWords.Select(x => x.ToLower()).ToList();
            // Builds a single alternation between word boundaries, such as \b(update|delete|…)\b,
            // and matches it case-insensitively. So "UPDATE t" matches, but "last_update" and
            // "user_id" do not, because letters and underscores count as word characters and leave
            // no boundary.
            var pattern = @"\b(" + string.Join("|", lowerCaseProhibitedWords.Select(Regex.Escape)) + @")\b";
            var regex = new Regex(pattern, RegexOptions.IgnoreCase);

            // Returns true as soon as any loaded query contains a prohibited word. Queries skipped
            // while loading are never checked.
            return queries.Any(query => regex.IsMatch(query.Query));
        }

        public static Dictionary<string, string> LoadCommandsForDataProfiling(DatabaseRow databaseRow)
        {
            // A null row passes null for both values, which gives an empty dictionary.
            return LoadCommandsForDataProfiling(databaseRow?.CustomConnectorFilePath, databaseRow?.CustomConnectorId);
        }

        public static Dictionary<string, string> LoadCommandsForDataProfiling(
            string customConnectorFilePath, int? customConnectorId)
        {
            Dictionary<string, string> queries = new Dictionary<string, string>();
            List<CustomConnectorQuery> queriesFromXMLFile = null;
            // A file path takes precedence over a repository id. When both are absent, no queries
            // are loaded and the result is empty.
            if (!string.IsNullOrWhiteSpace(customConnectorFilePath))
            {
                queriesFromXMLFile = LoadQueriesFromXmlFile(LoadCustomConnectorFile(customConnectorFilePath));
            }
            else if (customConnectorId != null)
            {
                // The document stored in the repository for this id is read through
                // StaticData.UnitOfWork and wrapped in a CustomConnector before its queries are
                // loaded.
                var customConnector = new CustomConnector(
                    document: StaticData.UnitOfWork.CustomConnector.GetCustomConnectorById(customConnectorId.Value).Document,
                    customConnectorId: customConnectorId,
                    customConnectorStorageType: CustomConnectorStorageTypeEnum.CustomConnectorStorageType.Repository);
                queriesFromXMLFile = LoadQueriesFromXmlFile(customConnector.Document);
            }

            if (queriesFromXMLFile == null)
            {
                return queries;
            }

            // Metadata queries are dropped, so only profiling and PK/FK test queries become
            // commands.
            var profilingQueries = queriesFromXMLFile.Where(
                x => x.QueryType == CustomConnectorQueryTypeEnum.CustomConnectorQueryType.Profiling ||
                x.QueryType == CustomConnectorQueryTypeEnum.CustomConnectorQueryType.PkFkProcessor);
            
            foreach (var query in profilingQueries)
            {
                // Keys take the form QueryType.QueryName; for example, a profiling query named
                // Columns gets the key "Profiling.Columns". Dictionary.Add throws
                // ArgumentException if two queries in the same section share a name.
                queries.Add(query.QueryType.ToString() + "." + query.QueryName.ToString(), query.Query);
            }
            
            return queries;
        }
    }
}
