/*
 * Holds the stored, encrypted connection string under DefaultConnection in appsettings.json.
 */
namespace Brivitro.CLI.Models
{
    internal class DefaultConnection
    {
        public string ConnectionString { get; set; }
    }
}
