/*
 * Builds a Task model from one parsed task element of a DTSX package. CreateTask fills the common
 * fields first, then branches on the task payload the XML serializer placed in ObjectData.Item.
 * Bulk insert tasks get connections looked up by DTS ID, pipeline components get connections
 * looked up by ref ID through the private helpers, SQL tasks get their statement text, and FTP
 * tasks get their paths. Every lookup goes through the enclosing PackageExecutable together with
 * the package's external connection managers.
 */
using Brivitro.SSISConnector.DtsxParser.Shared;
using Brivitro.SSISConnector.DtsxParser.XmlModels;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Brivitro.SSISConnector.DtsxParser
{
    class TaskFactory
    {
        public static Task CreateTask(NonPackageExecutable nonPackageExecutable, PackageExecutable packageExecutable,
            Container parentContainer, Package package)
        {
            // Prefers the ObjectName attribute, falling back to the first Property named
            // ObjectName.
            string taskName = nonPackageExecutable.ObjectName ?? nonPackageExecutable.Properties.Where(p => p.Name.Equals("ObjectName")).Select(p => p.Value).FirstOrDefault();
                
            // Qualifies the name with the enclosing executable's name, e.g. "Load" and "Copy Rows"
            // give "Load.Copy Rows".
            taskName = packageExecutable.ObjectName + "." + taskName;
            string taskDescription = nonPackageExecutable.Description;
            if (taskDescription == null)
            {
                taskDescription = nonPackageExecutable.Properties.Where(p => p.Name.Equals("Description")).Select(p => p.Value).FirstOrDefault();
            }

            // A missing Variables element yields an empty list rather than null.
            var variables =
                nonPackageExecutable.Variables != null
                    ? nonPackageExecutable.Variables.Select((var) => new Variable(var)).ToList()
                    : new List<Variable>();
            // Created before the branches because the SQL branch resolves variable sources through
            // this object. FullPath joins the file name and the qualified name, e.g.
            // "Load.dtsx.Load.Copy Rows".
            Task task = new Task
            {
                ParentContainer = parentContainer,
                Name = taskName,
                UnmodifiedName = taskName,
                Description = taskDescription,
                Package = package,
                Variables = variables,
                FileName = package.FileName,
                FullPath = package.FileName + "." + taskName
            };

            // The branch is chosen by Item's runtime type; any other payload, or none, leaves only
            // the common fields set.
            if (nonPackageExecutable.ObjectData.Item is Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks.BulkInsertTask bulkInsertTask)
            {
                var connections = CreateConnectionsForBulkInsertTask(bulkInsertTask, packageExecutable, package.ExternalConnectionManagers);
                task.Connections = connections;
                var commandStringBuilder = new StringBuilder();
                // The command lists each found connection followed by a blank line; no connections
                // give an empty command.
                foreach (var connection in connections)
                {
                    commandStringBuilder.Append(connection.ToString());
                    commandStringBuilder.Append(Environment.NewLine);
                    commandStringBuilder.Append(Environment.NewLine);
                }
                task.Command = commandStringBuilder.ToString();
            }
            else if (nonPackageExecutable.ObjectData.Item is Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks.SqlTask sqlTask)
            {
                string command = string.Empty;
                // DirectInput keeps the text as written; Variable reads SqlStatementSource as a
                // full variable name and takes that variable's value, or empty if it is not found;
                // other source types give an empty command.
                switch (sqlTask.SqlStatementSourceType)
                {
                    case SourceTypeEnum.DirectInput:
                        command = sqlTask.SqlStatementSource;
                        break;
                    case SourceTypeEnum.Variable:
                        Variable sqlVariable = task.GetVariableByFullName(sqlTask.SqlStatementSource);
                        command = sqlVariable != null ? sqlVariable.Value : string.Empty;
                        break;
                    default:
                        command = string.Empty;
                        break;
                }

                task.ConnectionFieldValue = sqlTask.ConnectionFieldValue;
                task.Command = command;
            }
            else if (nonPackageExecutable.ObjectData.Item is Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks.Pipeline pipelineTask)
            {
                task.PipelineComponents = pipelineTask.PipelineComponents;
                StringBuilder pipelineCommand = new StringBuilder();
                // Name and FullPath put the component at opposite ends, e.g. component "Src" gets
                // Name "Load.Copy Rows.Src" but FullPath "Src.Load.dtsx.Load.Copy Rows". Inputs
                // and Outputs are overwritten on each pass, so the last component's remain.
                foreach (var component in pipelineTask.PipelineComponents)
                {
                    component.FileName = task.FileName;
                    component.FullPath = component.GetName() + "." + task.FullPath;
                    component.Name = task.Name + "." + component.GetName();
                    task.Inputs = component.ComponentInput;
                    task.Outputs = component.ComponentOutput;
                    Connection connection = null;
                    // Destination is tested first, so a class id containing both words counts as a
                    // destination; ids with neither word get no connection.
                    if (component.ComponentClassId.IndexOf("destination", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        connection = CreateConnectionFromPipelineConnectionComponent(component, packageExecutable,
                            package.ExternalConnectionManagers, ConnectionTypeEnum.DESTINATION);
                    }
                    else if (component.ComponentClassId.IndexOf("source", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        connection = CreateConnectionFromPipelineConnectionComponent(component, packageExecutable,
                            package.ExternalConnectionManagers, ConnectionTypeEnum.SOURCE);
                    }

                    component.InitializeColumns();
                    if (connection != null)
                    {
                        task.Connections.Add(connection);
                    }
                    else
                    {
                        // A component without a connection adds its non-empty SqlCommand to the
                        // task command instead.
                        string command = component.Properties.Where(p => p.Name.Equals("SqlCommand")).Select(p => p.Value).FirstOrDefault();
                        if (!string.IsNullOrEmpty(command))
                        {
                            pipelineCommand.Append(command);
                            pipelineCommand.Append($"{Environment.NewLine}{Environment.NewLine}");
                        }
                    }
                }

                task.Command = pipelineCommand.ToString();
            }
            else if (nonPackageExecutable.ObjectData.Item is Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks.FtpTask ftpTask)
            {
                task.LocalPath = ftpTask.LocalPath;
                task.RemotePath = ftpTask.RemotePath;
            }

            return task;
        }

        /// <summary>
        /// Uses only the first connection entry. Returns null when there is none, when the lookup
        /// fails, or when there is no OpenRowset and the component is not a flat file of the
        /// requested direction.
        /// </summary>
        private static Connection CreateConnectionFromPipelineConnectionComponent(PipelineComponent component,
            PackageExecutable packageExecutable,
            List<ConnectionManager> projectConnectionManagers, ConnectionTypeEnum connectionType)
        {
            if (component.ComponentConnections == null)
            {
                return null;
            }

            XmlModels.Tasks.PipelineComponentConnection pipelineComponentConnection =
                    component.ComponentConnections.FirstOrDefault();
            if (pipelineComponentConnection == null)
            {
                return null;
            }

            string openRowset = component.Properties.Where(p => p.Name.Equals("OpenRowset")).Select(x => x.Value).FirstOrDefault();
            if (openRowset == null)
            {
                // Appends the enum name and compares case-insensitively, so SOURCE matches a class
                // id containing FlatFileSource.
                if (component.ComponentClassId.Contains("FlatFile" + connectionType, StringComparison.OrdinalIgnoreCase))
                {
                    Connection flatFileConnection = packageExecutable.GetConnectionWithRefId(pipelineComponentConnection.ConnectionManagerRefID, projectConnectionManagers);
                    if (flatFileConnection != null)
                    {
                        flatFileConnection.RefId = pipelineComponentConnection.RefID;
                        flatFileConnection.ConnectionManagerRefId = pipelineComponentConnection.ConnectionManagerRefID;
                        // Database becomes the literal "FlatFile" and Table the file name part of
                        // Host, e.g. "C:\in\orders.csv" gives "orders.csv".
                        flatFileConnection.Database = "FlatFile";
                        flatFileConnection.Table = Path.GetFileName(flatFileConnection.Host);
                        flatFileConnection.ConnectionType = connectionType;
                    }

                    return flatFileConnection;
                }
            }
            
            // A null OpenRowset reaches here only when the flat-file test did not match, and it
            // gives no connection.
            if (openRowset == null)
            {
                return null;
            }
            Connection connection = packageExecutable.GetConnectionWithRefId(pipelineComponentConnection.ConnectionManagerRefID, projectConnectionManagers);
            if (connection != null)
            {
                connection.RefId = pipelineComponentConnection.RefID;
                connection.ConnectionManagerRefId = pipelineComponentConnection.ConnectionManagerRefID;
                // Table is the OpenRowset property's value.
                connection.Table = openRowset;
                connection.ConnectionType = connectionType;
            }
            
            return connection;
        }

        /// <summary>
        /// Returns zero, one or two connections, source before destination, each found by the DTS
        /// ID in the task's connection name; a failed lookup is skipped.
        /// </summary>
        private static List<Connection> CreateConnectionsForBulkInsertTask
        (BulkInsertTask bulkInsertTask, PackageExecutable packageExecutable, List<ConnectionManager> projectConnectionManagers)
        {
            var connections = new List<Connection>();
            var sourceConnection = packageExecutable.GetConnectionWithDtsID(bulkInsertTask.SourceConnectionName, projectConnectionManagers);
            if (sourceConnection != null)
            {
                sourceConnection.ConnectionType = ConnectionTypeEnum.SOURCE;
                connections.Add(sourceConnection);
            }

            var destinationConnection = packageExecutable.GetConnectionWithDtsID
                (bulkInsertTask.DestinationConnectionName, projectConnectionManagers);
            if (destinationConnection != null)
            {
                destinationConnection.ConnectionType = ConnectionTypeEnum.DESTINATION;
                // Only the destination gets a table name.
                destinationConnection.Table = bulkInsertTask.DestinationTableName;
                connections.Add(destinationConnection);
            }

            return connections;
        }
    }
}
