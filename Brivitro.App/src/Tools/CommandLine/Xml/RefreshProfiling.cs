using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Profiles again the columns of a documentation that were profiled before.
    /// </summary>
    public class RefreshProfiling : RepositoryDocumentationCommandBaseWithSourceDatabase
    {
    }
}
