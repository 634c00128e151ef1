/*
 * Top-level shape of appsettings.json that ConnectionStringReader deserializes.
 */
namespace Brivitro.CLI.Models
{
    internal class AppSettings
    {
        public DefaultConnection DefaultConnection { get; set; }
    }
}
