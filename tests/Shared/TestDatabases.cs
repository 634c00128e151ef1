/*
 * Supplies connection settings for the test database servers by finding tests/test-databases.json
 * above the test binaries and deserializing one named section of it.
 */
using System;
using System.IO;
using System.Text.Json;

namespace Brivitro.Tests.Shared
{
    /// <summary>
    /// The source-side tests' servers (PostgreSQL and MariaDB, started by .ci/test-databases.sh), as a user types them:
    /// read from tests/test-databases.json.
    /// </summary>
    public sealed class TestDatabase
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public string Database { get; set; }

        /// <summary>
        /// Each access rereads and reparses the file, so nothing is cached between calls.
        /// </summary>
        public static TestDatabase PostgreSql => Read("PostgreSql");

        public static TestDatabase MariaDb => Read("MariaDb");

        private static TestDatabase Read(string name)
        {
            string directory = AppContext.BaseDirectory;
            // Walks from the output directory up through its parents. Path.GetDirectoryName
            // returns null once past the root, which ends the loop.
            while (directory != null && !File.Exists(Path.Combine(directory, "tests", "test-databases.json")))
            {
                directory = Path.GetDirectoryName(directory);
            }

            if (directory == null)
            {
                throw new FileNotFoundException("tests/test-databases.json was not found above " + AppContext.BaseDirectory);
            }

            using JsonDocument document = JsonDocument.Parse(File.ReadAllText(Path.Combine(directory, "tests", "test-databases.json")));
            // GetProperty throws KeyNotFoundException if the named section is absent. Default
            // options match JSON names to Host, Port and the other properties case-sensitively.
            return document.RootElement.GetProperty(name).Deserialize<TestDatabase>();
        }
    }
}
