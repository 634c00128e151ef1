/*
 * Prompts for the repository connection string and stores it encrypted in the settings manager,
 * returning false when the installer should stop. A blank entry keeps the current value if one
 * exists. Otherwise the input is checked by opening a database connection; if that fails, it is
 * passed through SimpleAES.GetDecrypted and checked again. Only the in-memory settings change, so
 * the caller must call Save.
 */
using System;
using Brivitro.Settings.Cryptography;

namespace Brivitro.AgentInstaller;

public static class ConnectionStringUpdater
{
    public static bool UpdatingConnectionString(AgentSettingsManager settingsManager)
    {
        string existingConnectionString = settingsManager.GetConnectionString();
        if (string.IsNullOrWhiteSpace(existingConnectionString))
        {
            Console.WriteLine("Please provide connection string to the repository:");
        }
        else
        {
            Console.WriteLine("Please provide connection string to the repository (Press ENTER to skip and keep current value):");
        }

        // 1. Get connection string
        string connectionString = Console.ReadLine();
        Console.WriteLine();

        // If no new connection string, if old value exist, keep it, otherwise exit
        if (string.IsNullOrWhiteSpace(connectionString))
        {
            if (!string.IsNullOrWhiteSpace(existingConnectionString))
            {
                // The stored value is kept as is and nothing is updated, so a later Save rewrites
                // the same content.
                return true;
            }

            Console.WriteLine("Connection string can not be empty. Exiting.\n");
            return false;
        }

        // 2. Validate connection string
        ConnectionStringValidator connectionStringValidator = new ConnectionStringValidator();
        ConnectionStringValidationResult validationResult = connectionStringValidator.IsValid(connectionString);
        if (validationResult.Result == ConnectionStringValidationResultEnum.Invalid)
        {
            // Try is decrypt, if it is encrypted in settings file
            connectionString = SimpleAES.GetDecrypted(connectionString);
            // A value copied from the settings file can be pasted back: its decrypted form is
            // validated, and if that still fails, the message from this second check is the one
            // shown.
            validationResult = connectionStringValidator.IsValid(connectionString);
        }
        switch (validationResult.Result)
        {
            // 3. If invalid - exit
            case ConnectionStringValidationResultEnum.Invalid:
                Console.WriteLine("Invalid connection string: " + validationResult.Message + ". Exiting.\n");
                return false;
            // 4. If windows auth - show info to provide windows user
            case ConnectionStringValidationResultEnum.WindowsAuth:
                Console.WriteLine("The provided connection string is using Windows Authentication.");
                Console.WriteLine("Please make sure the account you will provide in next steps has access to the repository's database.");
                Console.WriteLine("You can do this using ‘Manage Desktop users’ option in Settings menu in Brivitro Desktop.\n");
                // Windows authentication is accepted like a valid string once the notice has been
                // printed.
                goto case ConnectionStringValidationResultEnum.Valid;
            case ConnectionStringValidationResultEnum.Valid:
                // 5. If valid - save
                string encryptedConnectionString = SimpleAES.GetEncrypted(connectionString);
                settingsManager.UpdateConnectionString(encryptedConnectionString);
                return true;
            default:
                // Reached only for a result outside the three enum members.
                throw new ArgumentOutOfRangeException("Wrong value in Connection String validation result: Result");
        }
    }
}
