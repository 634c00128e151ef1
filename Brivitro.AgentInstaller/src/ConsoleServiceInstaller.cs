/*
 * Drives the console dialog that installs, reinstalls or reconfigures the agent service and then
 * starts it. A missing service is installed with a description and an account. An existing one is
 * checked for its directory, with a reinstall offered when it differs and an account change
 * offered otherwise. The reinstallFailed field carries a failed reinstall out of the nested
 * prompts so ServiceInstallation skips the start step.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.AgentInstaller;

internal class ConsoleServiceInstaller
{
    /// <summary>
    /// Set only by HandleDifferentServiceDirectory; true means the user chose a reinstall and it
    /// failed.
    /// </summary>
    private bool reinstallFailed;
    public void ServiceInstallation()
    {
        AgentWindowsServiceManager serviceManager = new AgentWindowsServiceManager();

        if (!serviceManager.IsServiceInstalled())
        {
            if (!InstallService(serviceManager))
            {
                return;
            }
        }
        else
        {
            HandleExistingService(serviceManager);
            if (reinstallFailed)
            {
                return;
            }
        }

        // This runs after a fresh install or after handling an existing one, whatever choice was
        // made there, unless a chosen reinstall failed.
        StartService(serviceManager);
    }
    
    private void StartService(AgentWindowsServiceManager serviceManager)
    {
        // A running service is stopped first, with a one-second pause, so it is started again
        // rather than left running as before. A failed stop aborts without starting.
        if (serviceManager.IsServiceRunning())
        {
            Console.WriteLine("Restarting service...");
            var stopResult = serviceManager.StopService();
            if (!stopResult.IsSuccess)
            {
                Console.WriteLine("Failed to stop service:");
                WriteResponse(stopResult?.Errors?.FirstOrDefault()?.Message);
                Console.WriteLine("Exiting.");
                return;
            }
            Task.Delay(1000).Wait();
        }
        
        Console.WriteLine("Starting service...");

        var result = serviceManager.StartService();
        if (!result.IsSuccess)
        {
            Console.WriteLine("Failed to start service:");
            var resultMessage = result?.Errors?.FirstOrDefault()?.Message;
            // StartService formats Win32 errors as 'code: message', so these substrings pick out
            // codes 1068 and 1069, which get account advice instead of the raw text. The digits
            // match anywhere in the message.
            if ((resultMessage?.Contains("1068") ?? false) || (resultMessage?.Contains("1069") ?? false))
            {
                Console.WriteLine(resultMessage);
                Console.WriteLine("The provided credentials for the service account are invalid or the account doesn't have the 'Log on as a service' permission.");
                Console.WriteLine("Verify the permission and credentials and restart the installer.");
            }
            else
            {
                WriteResponse(resultMessage);
            }
            Console.WriteLine("Exiting.");
            return;
        }
        Console.WriteLine("Service started.\n");
    }

    private bool HandleDifferentServiceDirectory(AgentWindowsServiceManager serviceManager)
    {
        Console.WriteLine("Service is installed in a different directory.");
        Console.WriteLine("Do you want to reinstall the service in a new directory? (y/n)");

        // Reads until the answer is y or n in any case. It returns true only after a successful
        // reinstall, so the caller skips the account prompt that InstallService already ran.
        while (true)
        {
            var response = Console.ReadLine()?.ToLower();
            switch (response)
            {
                case "y":
                    reinstallFailed = !ReinstallService(serviceManager);
                    return !reinstallFailed;
                case "n":
                    return false;
                default:
                    Console.WriteLine("Invalid response. Do you want to reinstall the service in a new directory? (y/n)");
                    break;
            }
        }
    }

    /// <summary>
    /// Stops a running service before deleting it, then installs afresh from the current directory,
    /// which also asks for the account again.
    /// </summary>
    private bool ReinstallService(AgentWindowsServiceManager serviceManager)
    {
        if (serviceManager.IsServiceRunning())
        {
            Console.WriteLine("Stopping service...");
            var stopResult = serviceManager.StopService();
            if (!stopResult.IsSuccess)
            {
                Console.WriteLine("Failed to stop service:");
                WriteResponse(stopResult?.Errors?.FirstOrDefault()?.Message);
                Console.WriteLine("Exiting.");
                return false;
            }
        }
        
        Console.WriteLine("Uninstalling service...");

        var unistallResult = serviceManager.UninstallService();


        if (!unistallResult.IsSuccess)
        {
            Console.WriteLine("Failed to uninstall service:");
            WriteResponse(unistallResult?.Errors?.FirstOrDefault()?.Message);
            Console.WriteLine("Exiting.");
            return false;
        }
        
        return InstallService(serviceManager);
    }

    private bool InstallService(AgentWindowsServiceManager serviceManager)
    {
        Console.WriteLine("Installing service...");

        var result = serviceManager.InstallService();
        if (!result.IsSuccess)
        {
            Console.WriteLine("Failed to install service:");
            WriteResponse(result?.Errors?.FirstOrDefault()?.Message);
            Console.WriteLine("Exiting.");
            return false;
        }
        Console.WriteLine();
        // Runs only after a successful install; the description result is not checked, and the
        // account prompt loops until sc accepts an account.
        serviceManager.SetDescription();
        ServiceAccountUpdater.UpdateServiceAccount(serviceManager);
        
        return true;
    }

    private void HandleExistingService(AgentWindowsServiceManager serviceManager)
    {
        var serviceDirectory = serviceManager.GetServiceDirectory();
        if (serviceDirectory == null)
        {
            Console.WriteLine("Failed to get service directory. Exiting.\n");
            return;
        }

        bool reinstalled = false;

        // The current directory must appear within the service's directory text, compared
        // case-sensitively: C:\Agent matches C:\Agent, while a service in D:\OldAgent counts as
        // different.
        if (!serviceDirectory.Contains(Environment.CurrentDirectory))
        {
            reinstalled = HandleDifferentServiceDirectory(serviceManager);
            Console.WriteLine();
            if (reinstallFailed)
            {
                return;
            }
        }

        // After a reinstall the account was already set, so the change prompt is skipped; a
        // declined reinstall still reaches it.
        if (!reinstalled)
        {
            ProcessChangingServiceAccount(serviceManager);
            Console.WriteLine();
        }
    }

    private void ProcessChangingServiceAccount(AgentWindowsServiceManager serviceManager)
    {
        var login = serviceManager.GetServiceAccountLogin();
        // No prompt is shown when sc reports no account line or an empty value.
        if (!string.IsNullOrEmpty(login))
        {
            Console.WriteLine($"Service is currently using the following account: '{login}'.");
            Console.WriteLine("Do you want to change the account? (y/n)");

            bool isCorrectResponse = false;

            while (!isCorrectResponse)
            {
                var response = Console.ReadLine()?.ToLower();
                switch (response)
                {
                    case "y":
                        ServiceAccountUpdater.UpdateServiceAccount(serviceManager);
                        return;
                    case "n":
                        return;
                    default:
                        Console.WriteLine("Invalid response. Do you want to change the account? (y/n)");
                        break;
                }
            }
        }
    }

    private static void WriteResponse(string startResponse)
    {
        // Collapses a blank line and then joins the lines with spaces, so "A\r\n\r\nB\r\n" becomes
        // "A B ". A null message prints an empty line.
        Console.WriteLine(startResponse
            ?.Replace("\r\n\r\n", "\r\n")
            ?.Replace("\r\n", " "));
    }
}
