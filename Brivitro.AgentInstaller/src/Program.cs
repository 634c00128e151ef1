/*
 * Runs the configurator in a fixed order: load or create the settings, ask for the connection
 * string, save the settings, then install or restart the service. Any failure before saving ends
 * the run, and every path waits for a key so the console window stays open.
 */
using System;

namespace Brivitro.AgentInstaller;

class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("Welcome to Brivitro Agent Configurator.\n");
        
        AgentSettingsManager settingsManager = InitializeSettingsManager();
        if (settingsManager == null)
        {
            Console.WriteLine("Invalid settings file. Exiting.\n");
            WaitForExit();
            return;
        }
        
        if (!ConnectionStringUpdater.UpdatingConnectionString(settingsManager))
        {
            WaitForExit();
            return;
        }
        settingsManager.Save();
        Console.WriteLine("Settings updated.\n");
        
        Console.WriteLine("Checking if Windows Service is installed...\n");
        
        ConsoleServiceInstaller serviceInstaller = new ConsoleServiceInstaller();
        serviceInstaller.ServiceInstallation();
        
        WaitForExit();
    }

    private static AgentSettingsManager InitializeSettingsManager()
    {
        try
        {
            return new AgentSettingsManager();
        }
        catch (Exception e)
        {
            // The constructor already printed the full exception; here only its message is
            // repeated, and null signals the failure to Main.
            Console.WriteLine(e.Message);
            return null;
        }
    }

    private static void WaitForExit()
    {
        Console.WriteLine("Press any key to exit...");
        Console.ReadKey();
    }
}
