/*
 * Supplies an application name and a connection string as read-only strings.
 */
namespace Brivitro.Import.Strategies;

public interface IStaticDataStrategy
{
    string ApplicationName { get; }
    string BrivitroConnectionString { get; }
}
