using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Tests the connection to the source database of a documentation.
    /// </summary>
    public class TestConnection : RepositoryDocumentationCommandBaseWithSourceDatabase
    {
    }
}
