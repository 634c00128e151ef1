using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Scheduler.Jobs.RefreshStewardHub;
using Brivitro.App.StewardHub.Forms;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.Scheduler.Jobs.RefreshStewardHub;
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
                    using var form = new StewardHubForm(Mock.Of<IMetadataEditorUserControl>(), BrivitroDesktopController.Container);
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

        [Fact]
        public async Task RefreshJob_WaitsForThePrimaryKeySuggestionsLoad_AndReportsItsFailure()
        {
            // Each load of the reload runs on a unit of work of its own; the primary keys' load is still running.
            var primaryKeysLoad = new TaskCompletionSource();
            var lifetime = new Mock<IDisposable>();
            var factory = new Mock<IConcurrentUnitOfWorkFactory>();
            factory.Setup(x => x.Create()).Returns(() =>
            {
                var unitOfWork = new Mock<IConcurrentUnitOfWork> { DefaultValue = DefaultValue.Mock };
                unitOfWork.Setup(x => x.StewardHub.PrimaryKeySuggestionsRepository.LoadPrimaryDetailsSuggestionsAsync(It.IsAny<CancellationToken>()))
                    .Returns(primaryKeysLoad.Task);
                return new Owned<IConcurrentUnitOfWork>(unitOfWork.Object, lifetime.Object);
            });
            var job = new RefreshStewardHubJob(new StewardHubReloadService(factory.Object));

            var run = job.ExecuteAsync(new RefreshStewardHubJobParams(), null, CancellationToken.None);

            // The job goes on while that load runs, and its unit of work stays open.
            Assert.False(run.IsCompleted);
            lifetime.Verify(x => x.Dispose(), Times.Never);

            // The load's failure is the job's failure.
            primaryKeysLoad.SetException(new InvalidOperationException("primary keys"));
            var exception = await Assert.ThrowsAsync<InvalidOperationException>(() => run);
            Assert.Equal("primary keys", exception.Message);
            lifetime.Verify(x => x.Dispose(), Times.Exactly(5));
        }
    }
}
