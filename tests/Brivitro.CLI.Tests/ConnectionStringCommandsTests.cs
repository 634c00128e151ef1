/*
 * Drives the cs and upgrade commands through Program.Main against a throwaway settings file and
 * checks what each command prints and stores. The constructor saves any existing appsettings.json
 * and writes one whose DefaultConnection.ConnectionString is empty. Dispose puts back the saved
 * text, or deletes the file, and restores Console.Out. Run captures standard output for one call,
 * requires exit code 0, and splits the output into non-empty lines, so tests index lines instead
 * of parsing text.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Brivitro.CLI.Tests
{
    /// <summary>
    /// Runs the tool's Main in-process. The cs commands work on the appsettings.json beside
    /// Brivitro.CLI.dll, here the test's output folder; each test starts from an empty one.
    /// </summary>
    public class ConnectionStringCommandsTests : IDisposable
    {
        private const string CONNECTION_STRING = "Data Source=repo-host;Initial Catalog=Brivitro;User ID=app;Password=secret";

        private readonly string settingsPath = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "appsettings.json");
        /// <summary>
        /// Null means no file existed before the test, so Dispose deletes the file rather than
        /// restoring it.
        /// </summary>
        private readonly string originalSettings;
        private readonly TextWriter previousOut = Console.Out;

        public ConnectionStringCommandsTests()
        {
            originalSettings = File.Exists(settingsPath) ? File.ReadAllText(settingsPath) : null;
            File.WriteAllText(settingsPath, "{\n  \"DefaultConnection\": {\n    \"ConnectionString\": \"\"\n  }\n}\n");
        }

        public void Dispose()
        {
            Console.SetOut(previousOut);
            if (originalSettings == null)
                File.Delete(settingsPath);
            else
                File.WriteAllText(settingsPath, originalSettings);
        }

        private async Task<string[]> Run(params string[] args)
        {
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // The assertion sits inside the try, so a non-zero exit fails the test while
                // finally still restores the console writer.
                Assert.Equal(0, await Program.Main(args));
            }
            finally
            {
                Console.SetOut(previousOut);
            }
            // RemoveEmptyEntries drops the empty piece after the last newline, so index 0 is the
            // first printed line.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        private string StoredConnectionString()
        {
            return (string)JObject.Parse(File.ReadAllText(settingsPath))["DefaultConnection"]["ConnectionString"];
        }

        [Fact]
        public async Task EncryptSetGetDecrypt_RoundTrip()
        {
            var encrypted = (await Run("cs", "encrypt", "-cs", CONNECTION_STRING))[0];
            Assert.NotEqual(CONNECTION_STRING, encrypted);

            // Passing -ie true marks the value as already encrypted, so set is expected to store
            // it unchanged rather than encrypt it again.
            await Run("cs", "set", "-cs", encrypted, "-ie", "true");
            Assert.Equal(encrypted, StoredConnectionString());

            var get = await Run("cs", "get");
            Assert.Contains("Encrypted: " + encrypted, get);
            // get must print a decrypted line that shows the host but hides the password value.
            var decryptedLine = get.Single(line => line.StartsWith("Decrypted: "));
            Assert.Contains("Data Source=repo-host", decryptedLine);
            Assert.DoesNotContain("secret", decryptedLine);

            var decrypted = await Run("cs", "decrypt", "-cs", encrypted);
            Assert.Equal(CONNECTION_STRING, decrypted[0]);
        }

        [Fact]
        public async Task SetWithOptions_ChangesTheStoredString_AndClearEmptiesIt()
        {
            await Run("cs", "set", "-cs", CONNECTION_STRING);
            // Without -ie, the stored value must differ from the plain text, which shows that set
            // encrypts it.
            Assert.NotEqual(CONNECTION_STRING, StoredConnectionString());

            // Changing only the user and the timeout must keep the other parts of the stored
            // string, including the password.
            await Run("cs", "set", "-u", "reader", "-t", "90");
            var decrypted = (await Run("cs", "decrypt", "-cs", StoredConnectionString()))[0];
            Assert.Contains("User ID=reader", decrypted);
            Assert.Contains("Password=secret", decrypted);
            Assert.Contains("Command Timeout=90", decrypted);

            await Run("cs", "clear");
            Assert.Equal(string.Empty, StoredConnectionString());
        }

        [Fact]
        public async Task Upgrade_OfAStoredStringThatIsNoConnectionString_ExitsWithAFailure()
        {
            // set exits with 0 even for this text, so the failure only appears when upgrade reads
            // it as a connection string.
            await Run("cs", "set", "-cs", "not a connection string");

            Console.SetOut(new StringWriter());
            try
            {
                // Main is called directly rather than through Run, because Run demands exit code
                // 0; the output is discarded.
                Assert.Equal(1, await Program.Main(new[] { "upgrade" }));
            }
            finally
            {
                Console.SetOut(previousOut);
            }
        }
    }
}
