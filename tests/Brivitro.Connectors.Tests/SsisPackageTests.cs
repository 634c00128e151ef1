using System.Linq;
using Brivitro.SSISConnector.DtsxParser;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class SsisPackageTests
    {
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
            var container = Assert.Single(package.Containers);
            var task = Assert.Single(package.Tasks);
            Assert.Same(task, Assert.Single(container.Tasks));
            Assert.Equal(("LoadSales.Truncate", "Empty the stage", "TRUNCATE TABLE stage.Sales"), (task.Name, task.Description, task.Command));
            Assert.Equal("500", package.GetVariableByName("User::BatchSize").Value);
        }
    }
}
