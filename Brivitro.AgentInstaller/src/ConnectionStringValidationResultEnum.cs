/*
 * Outcome of checking a connection string by opening a database connection.
 */
namespace Brivitro.AgentInstaller;

public enum ConnectionStringValidationResultEnum
{
    Valid,
    Invalid,
    WindowsAuth
};
