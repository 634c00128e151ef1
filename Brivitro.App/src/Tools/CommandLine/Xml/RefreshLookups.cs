using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Reads the values of the lookups of a documentation again from its source database.
    /// </summary>
    public class RefreshLookups : RepositoryDocumentationCommandBaseWithSourceDatabase
    {
    }
}
