/*
 * Selects which database engine's SSL settings apply: MySQL or PostgreSQL.
 */
namespace Brivitro.App.Enums
{
    public enum SSLSettingsType
    {
        MySQL,
        PostgreSQL
    }
}
