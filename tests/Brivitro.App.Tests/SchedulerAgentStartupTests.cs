using System;
using System.IO;
using Xunit;

namespace Brivitro.App.Tests
{
    [Collection(nameof(StaticData))]
    public class SchedulerAgentStartupTests
    {
        /// <summary>
        /// The agent reads its licence before it opens the repository: with no verifiable licence it stops there.
        /// </summary>
        [Fact]
        public void Run_StopsAtTheLicenceCheck_AndReportsIt()
        {
            var console = Console.Out;
            var output = new StringWriter();
            var directory = Environment.CurrentDirectory;
            Console.SetOut(output);
            try
            {
                // Nothing listens on port 1 of this machine.
                Assert.Throws<UnauthorizedAccessException>(() => SchedulerAgentStartup.Run(
                    "Server=127.0.0.1,1;Database=Brivitro;User Id=sa;Password=secret;Connect Timeout=3;TrustServerCertificate=true"));
            }
            finally
            {
                Console.SetOut(console);
                Environment.CurrentDirectory = directory;
            }

            Assert.Contains("Error while starting Brivitro Agent:", output.ToString());
            Assert.Contains("licence could not be verified", output.ToString());
        }
    }
}
