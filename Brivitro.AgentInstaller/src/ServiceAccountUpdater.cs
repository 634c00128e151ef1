/*
 * Asks for a Windows account and password and applies them to the agent service. Both prompts
 * repeat until sc accepts the pair and reports the new login. The password is typed without echo,
 * and, as the final message says, it is only checked when the service starts.
 */
using System;

namespace Brivitro.AgentInstaller;

public static class ServiceAccountUpdater
{
    public static void UpdateServiceAccount(AgentWindowsServiceManager serviceManager)
    {
        bool wasPasswordValidated = false;
        // The loop ends only on an accepted account; each failed try asks for both the login and
        // the password again.
        while (!wasPasswordValidated)
        {
            string login = ProcessLogin();

            string password = ProcessPassword();

            Console.WriteLine("Validating the provided login...");
            if (!serviceManager.SetAccount(login, password))
            {
                Console.WriteLine("The provided login is incorrect.\n");
            }
            else
            {
                wasPasswordValidated = true;
            }
        }

        Console.WriteLine("The service account credentials have been changed.");
        Console.WriteLine("The password will be validated during the service start.");
    }

    private static string ProcessLogin()
    {
        // 1. Ask for service account login
        string login = string.Empty;
        while (string.IsNullOrEmpty(login))
        {
            Console.WriteLine("Please provide an existing Windows account login for the service:");           

            login = Console.ReadLine();
            if (string.IsNullOrEmpty(login))
            {
                Console.WriteLine("Login can not be empty.\n");               
            }
        }

        // A login without a backslash becomes a local account: svcuser becomes .\svcuser, while
        // DOMAIN\svcuser stays unchanged. SetAccount compares against this form.
        if (!login.Contains('\\'))
        {
            login = @".\" + login;
        }

        Console.WriteLine();
        
        return login;
    }

    private static string ProcessPassword()
    {
        Console.WriteLine("Please provide a password for the service account:");       

        // 1.a. Get password - without showing it in the console
        string password = string.Empty;
        while (string.IsNullOrEmpty(password))
        {
            password = ReadPassword();
            if (string.IsNullOrEmpty(password))
            {
                Console.WriteLine("Password can not be empty.\n");
            }
        }
        Console.WriteLine();
        return password;
    }

    private static string ReadPassword()
    {
        string password = string.Empty;
        ConsoleKey key;

        do
        {
            // Keys are intercepted so only asterisks appear. Enter and other control characters
            // are never added, and Backspace on an empty password does nothing.
            var keyInfo = Console.ReadKey(intercept: true);
            key = keyInfo.Key;

            if (key == ConsoleKey.Backspace && password.Length > 0)
            {
                // Moves back, overwrites the asterisk with a space and moves back again, then
                // drops the last character, so abc becomes ab.
                Console.Write("\b \b");
                password = password[0..^1];
            }
            else if (!char.IsControl(keyInfo.KeyChar))
            {
                Console.Write("*");
                password += keyInfo.KeyChar;
            }

        } while (key != ConsoleKey.Enter);

        Console.WriteLine();

        return password;
    }
}
