/*
 * Tests the agent installer's connection-string prompt and its settings file. Each test instance
 * moves the process's current directory into a fresh temporary folder and replaces the console
 * output with a string writer; each test then sets its own console answer. The test calls
 * ConnectionStringUpdater with an AgentSettingsManager and checks three things: the value
 * returned, the text printed, and what ends up in agentSettings.json. Dispose puts the directory
 * and console back and deletes the folder, so no test sees another's file.
 */
using System;
using System.IO;
using Brivitro.Settings.Cryptography;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Brivitro.AgentInstaller.Tests
{
    /// <summary>
    /// The installer works on agentSettings.json in the current directory and reads its answers from
    /// the console, so each test runs in its own temporary folder with the console redirected.
    /// </summary>
    public class AgentSettingsTests : IDisposable
    {
        /// <summary>
        /// These three fields are read during field initialisation, before the constructor changes
        /// the directory and console, so Dispose can restore the values the process had before the
        /// test.
        /// </summary>
        private readonly string previousDirectory = Environment.CurrentDirectory;
        private readonly TextReader previousIn = Console.In;
        private readonly TextWriter previousOut = Console.Out;
        private readonly StringWriter output = new StringWriter();
        /// <summary>
        /// The folder is created as soon as the instance is built. Its full path is kept so that
        /// Dispose can delete it, together with everything inside, after the directory has been
        /// moved away.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory("agent-installer-").FullName;

        public AgentSettingsTests()
        {
            // The tests name the file only as "agentSettings.json", so every read and write of
            // that relative path lands in this test's own folder.
            Environment.CurrentDirectory = folder;
            Console.SetOut(output);
        }

        public void Dispose()
        {
            Console.SetIn(previousIn);
            Console.SetOut(previousOut);
            // The current directory is moved out of the folder before the folder is deleted,
            // because a process's current directory can block the deletion.
            Environment.CurrentDirectory = previousDirectory;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void StoredConnectionStringIsKept_WhenTheAnswerIsEmpty_AndSavedToAgentSettings()
        {
            // The stored setting holds the encrypted text, and the test later compares the saved
            // value with this exact string, so it must be encrypted the same way here.
            var encrypted = SimpleAES.GetEncrypted("Server=repo-host;Database=Brivitro;Integrated Security=true");
            // The file is written before the manager is constructed, so the manager starts from
            // this stored value and a port of 0.
            File.WriteAllText("agentSettings.json", "{ \"Agent\": { \"ConnectionStringHashed\": \"" + encrypted + "\", \"Port\": 0 } }");
            var settingsManager = new AgentSettingsManager();
            // A single empty line is the ENTER answer, which asks to keep the stored value.
            Console.SetIn(new StringReader(Environment.NewLine));

            // The prompt, the port change and Save run in this order, because the assertions read
            // the file from disk and can only see what Save wrote last.
            var updated = ConnectionStringUpdater.UpdatingConnectionString(settingsManager);
            settingsManager.UpdatePort(8081);
            settingsManager.Save();

            Assert.True(updated);
            Assert.Contains("Press ENTER to skip and keep current value", output.ToString());
            var saved = JObject.Parse(File.ReadAllText("agentSettings.json"));
            // The empty answer leaves the encrypted value exactly as it was stored.
            Assert.Equal(encrypted, (string)saved["Agent"]["ConnectionStringHashed"]);
            Assert.Equal(8081, (int)saved["Agent"]["Port"]);
        }

        [Fact]
        public void FirstRun_CreatesEmptySettings_AndRejectsAConnectionStringThatCannotOpen()
        {
            var settingsManager = new AgentSettingsManager();
            // The connection string points at port 1 on loopback with a two-second connect
            // timeout, so the attempt to open it fails quickly instead of hanging the test.
            Console.SetIn(new StringReader("Server=127.0.0.1,1;Database=Brivitro;User ID=sa;Password=x;Connect Timeout=2" + Environment.NewLine));

            var updated = ConnectionStringUpdater.UpdatingConnectionString(settingsManager);

            // No file was written beforehand, yet one exists once the prompt returns.
            Assert.True(File.Exists("agentSettings.json"));
            Assert.False(updated);
            Assert.Contains("Invalid connection string", output.ToString());
            // The rejected string is not kept: the manager still reports an empty connection
            // string.
            Assert.Equal(string.Empty, settingsManager.GetConnectionString());
        }

        [Fact]
        public void EmptyAnswer_WithNothingStored_StopsTheSetup()
        {
            var settingsManager = new AgentSettingsManager();
            Console.SetIn(new StringReader(Environment.NewLine));

            // With nothing stored, an empty answer cannot fall back on a kept value, so the update
            // reports failure.
            Assert.False(ConnectionStringUpdater.UpdatingConnectionString(settingsManager));
            Assert.Contains("Connection string can not be empty", output.ToString());
        }
    }
}
