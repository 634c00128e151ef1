/*
 * Loads SSIS package XML from inline strings into Package and checks what it reads: the package
 * name, its containers with the tasks inside them, its variables, and the connections a task
 * resolves. The first test uses a bare Package. The second passes connection managers to the
 * constructor before LoadFromDtsx, so a task can point at managers that its own package file does
 * not declare.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class SsisPackageTests
    {
        /// <summary>
        /// A package with one user variable and one sequence container that holds a single SQL
        /// task; the task's statement sits in a task-specific namespace under ObjectData.
        /// </summary>
        private const string Dtsx = @"<?xml version=""1.0""?>
<DTS:Executable xmlns:DTS=""www.microsoft.com/SqlServer/Dts"" DTS:refId=""Package"" DTS:ExecutableType=""Microsoft.Package"" DTS:ObjectName=""LoadSales"">
  <DTS:Variables>
    <DTS:Variable DTS:Namespace=""User"" DTS:ObjectName=""BatchSize"" DTS:DTSID=""{1}"">
      <DTS:VariableValue DTS:DataType=""3"">500</DTS:VariableValue>
    </DTS:Variable>
  </DTS:Variables>
  <DTS:Executables>
    <DTS:Executable DTS:refId=""Package\Prepare"" DTS:ExecutableType=""STOCK:SEQUENCE"" DTS:ObjectName=""Prepare"">
      <DTS:Executables>
        <DTS:Executable DTS:refId=""Package\Prepare\Truncate"" DTS:ExecutableType=""Microsoft.ExecuteSQLTask"" DTS:ObjectName=""Truncate"" DTS:Description=""Empty the stage"">
          <DTS:ObjectData>
            <SQLTask:SqlTaskData xmlns:SQLTask=""www.microsoft.com/sqlserver/dts/tasks/sqltask"" SQLTask:SqlStatementSource=""TRUNCATE TABLE stage.Sales"" />
          </DTS:ObjectData>
        </DTS:Executable>
      </DTS:Executables>
    </DTS:Executable>
  </DTS:Executables>
</DTS:Executable>";

        [Fact]
        public void ReadsContainersTasksAndVariablesOfAPackage()
        {
            var package = new Package();

            package.LoadFromDtsx(Dtsx);

            Assert.Equal("LoadSales", package.Name);
            // The container is listed on its own, and the task under package.Tasks is the same
            // instance as the one in the container, so a task is reachable both from the flat list
            // and through its container.
            var container = Assert.Single(package.Containers);
            var task = Assert.Single(package.Tasks);
            Assert.Same(task, Assert.Single(container.Tasks));
            // The task name joins the package name and the task's object name with a dot; the
            // container name Prepare does not appear in it.
            Assert.Equal(("LoadSales.Truncate", "Empty the stage", "TRUNCATE TABLE stage.Sales"), (task.Name, task.Description, task.Command));
            // Variables are looked up by namespace and name joined with two colons, and the value
            // comes back as text.
            Assert.Equal("500", package.GetVariableByName("User::BatchSize").Value);
        }

        /// <summary>
        /// A bulk insert task points at two connection ids: {D1} is declared in this file, while
        /// {P1} is not and has to come from the managers given to the constructor.
        /// </summary>
        private const string BulkInsertDtsx = @"<?xml version=""1.0""?>
<DTS:Executable xmlns:DTS=""www.microsoft.com/SqlServer/Dts"" DTS:refId=""Package"" DTS:ExecutableType=""Microsoft.Package"" DTS:ObjectName=""LoadSales"">
  <DTS:ConnectionManagers>
    <DTS:ConnectionManager DTS:refId=""Package.ConnectionManagers[Stage]"" DTS:DTSID=""{D1}"" DTS:ObjectName=""Stage"">
      <DTS:ObjectData>
        <DTS:ConnectionManager DTS:ConnectionString=""Data Source=srv;Initial Catalog=Stage"" />
      </DTS:ObjectData>
    </DTS:ConnectionManager>
  </DTS:ConnectionManagers>
  <DTS:Executables>
    <DTS:Executable DTS:refId=""Package\Load"" DTS:ExecutableType=""Microsoft.BulkInsertTask"" DTS:ObjectName=""Load"">
      <DTS:ObjectData>
        <BulkInsertTask:BulkInsertTaskData xmlns:BulkInsertTask=""www.microsoft.com/sqlserver/dts/tasks/bulkinserttask"" BulkInsertTask:SourceConnectionName=""{P1}"" BulkInsertTask:DestinationConnectionName=""{D1}"" BulkInsertTask:DestinationTableName=""dbo.Sales"" />
      </DTS:ObjectData>
    </DTS:Executable>
  </DTS:Executables>
</DTS:Executable>";

        [Fact]
        public void TasksResolveProjectConnectionManagersAndThePackageKeepsItsOwn()
        {
            var projectManager = new ConnectionManager
            {
                DTSID = "{P1}",
                ObjectName = "Sales",
                ObjectDataType = new ConnectionManagerObjectDataType
                {
                    ConnectionManager = new ConnectionManagerObjectDataConnectionManagerType { ConnectionString = "Data Source=srv;Initial Catalog=Sales" }
                }
            };
            // The manager with id {P1} is handed to the package before loading, so LoadFromDtsx
            // can resolve the task's source connection against it.
            var package = new Package(new List<ConnectionManager> { projectManager });

            package.LoadFromDtsx(BulkInsertDtsx);

            var task = Assert.Single(package.Tasks);
            // Source comes before destination, and Host and Database are taken from the Data
            // Source and Initial Catalog of each connection string.
            Assert.Equal(new[] { ("srv", "Sales"), ("srv", "Stage") }, task.Connections.Select(c => (c.Host, c.Database)));
            // Only the manager declared in the file is listed here; the one passed in is used for
            // lookup but is not counted among the package's external managers.
            Assert.Equal("Stage", Assert.Single(package.ExternalConnectionManagers).ObjectName);
        }
    }
}
