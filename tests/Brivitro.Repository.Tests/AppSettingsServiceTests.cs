/*
 * Checks that AppSettingsService rewrites ConnectionString in the appsettings.json of a given
 * folder: a plain value is stored encrypted with SimpleAES, a value marked as encrypted is stored
 * as given, and the other settings survive. Each test gets its own temporary folder, made in the
 * constructor and removed in Dispose, since xUnit creates a new instance for each test.
 */
using System;
using System.IO;
using System.Text.Json;
using Brivitro.Repository.Services;
using Brivitro.Settings.Cryptography;
using Xunit;

namespace Brivitro.Repository.Tests
{
    public class AppSettingsServiceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "brivitro-appsettings-" + Guid.NewGuid().ToString("N"));

        public AppSettingsServiceTests()
        {
            Directory.CreateDirectory(folder);
            // A second setting sits next to ConnectionString, so the tests can see that only
            // ConnectionString is replaced.
            File.WriteAllText(Path.Combine(folder, "appsettings.json"),
                "{\n  \"ConnectionString\": \"old\",\n  \"Logging\": \"keep\"\n}\n");
        }

        public void Dispose() => Directory.Delete(folder, true);

        private JsonElement ReadSettings() =>
            JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "appsettings.json"))).RootElement;

        [Fact]
        public void ConnectionStringIsStoredEncrypted()
        {
            const string connectionString = @"Data Source=.\SQLEXPRESS;Initial Catalog=Repo;Integrated Security=True";

            new AppSettingsService().ChangeConfigConnectionString(connectionString, folder);

            JsonElement settings = ReadSettings();
            string stored = settings.GetProperty("ConnectionString").GetString();
            // The stored text must differ from the input and decrypt back to it with a new
            // SimpleAES instance.
            Assert.NotEqual(connectionString, stored);
            Assert.Equal(connectionString, new SimpleAES().DecryptString(stored));
            Assert.Equal("keep", settings.GetProperty("Logging").GetString());
        }

        [Fact]
        public void AlreadyEncryptedValueWithBackslashAndQuoteStaysValidJson()
        {
            // A backslash and a double quote, both of which JSON must escape; reading the file
            // back with JsonDocument fails if they were written raw.
            const string value = "a\\b\"c";

            new AppSettingsService().ChangeConfigConnectionString(value, folder, isConnectionStringEncrypted: true);

            Assert.Equal(value, ReadSettings().GetProperty("ConnectionString").GetString());
        }
    }
}
