using System;
using System.Threading;
using Brivitro.App.StewardHub.Forms;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.SQLServerExpressInstaller.Tests;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The Steward Hub window as the main control opens it, on the program's container, behind the licence and the
    /// repository's sign-in.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class StewardHubTests : IClassFixture<XvfbDisplay>
    {
        [Fact]
        public void StewardHub_GetsItsServices_AndLoadsUpToTheRepository()
        {
            try
            {
                // Signed in to the repository: its connection is set before the program's services are made.
                MainWindowTests.BeginBehindTheLicence();

                // Its services read the repository's settings, and its tree starts from the repository's custom fields.
                var exception = Assert.ThrowsAny<Exception>(() =>
                {
                    using var form = new StewardHubForm(Mock.Of<IMetaselvaTixtorUserControl>(), BrivitroDesktopController.Container);
                    form.LoadHubAsync(CancellationToken.None).GetAwaiter().GetResult();
                });
                Assert.Matches(CommandsFileTests.RepositoryFailure, exception.ToString());
            }
            finally
            {
                StaticData.ClearRepositoryData();
                CommandsFileTests.ForgetRepository();
            }
        }
    }
}
