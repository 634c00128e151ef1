using Brivitro.SQLServerExpressInstaller.Tests;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The test classes that set the program's static data run one at a time. The Windows Forms ones among them
    /// share one X server for the whole collection: Mono's Windows Forms keeps the display it opened first, and dies
    /// when that server stops.
    /// </summary>
    [CollectionDefinition(nameof(StaticData))]
    public class StaticDataCollection : ICollectionFixture<XvfbDisplay>
    {
    }
}
