/*
 * Manages the agent's Windows service by running the sc and net command-line tools and by querying
 * the service control manager through ServiceController. Install registers Brivitro.exe from the
 * current directory plus a start parameter as the service command line. The queries parse the text
 * output of sc qc. A controller for the service is cached on the first lookup that finds it, and
 * install and uninstall discard it so the next access reflects the new state.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading.Tasks;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.AgentInstaller;

public class AgentWindowsServiceManager
{
    public const string SERVICE_NAME = "Brivitro Agent";
    public const string SERVICE_DESCRIPTION = "Brivitro Agent for Scheduler";
    public const string SERVICE_START_PARAM = "scheduler-agent";

    private ServiceController agentServiceController;
    
    /// <summary>
    /// Looked up lazily and cached only when found; while the service is absent, each access
    /// searches again, so IsServiceInstalled can turn true after an install without any reset.
    /// </summary>
    private ServiceController AgentServiceController
    {
        get
        {
            if (agentServiceController == null)
            {
                var service = ServiceController.GetServices().FirstOrDefault(service => service.ServiceName == SERVICE_NAME);
                if (service != null)
                {
                    agentServiceController = service;
                }
            }

            return agentServiceController;
        }
    }

    /// <summary>
    /// Every tool runs hidden with output and error redirected; callers read the stream they need
    /// before WaitForExit.
    /// </summary>
    private ProcessStartInfo NewProcess(string fileName)
    {
        return new ProcessStartInfo
        {
            FileName = fileName,
            CreateNoWindow = true,
            RedirectStandardError = true,
            RedirectStandardOutput = true,
        };
    }

    public bool IsServiceInstalled()
    {
        return AgentServiceController != null;
    }

    public string GetServiceDirectory()
    {
        var processInfo = NewProcess("sc");
        
        processInfo.Arguments = $"qc \"{SERVICE_NAME}\"";
        var process = Process.Start(processInfo);

        var result = process?.StandardOutput?.ReadToEnd();
        process?.WaitForExit();

        // Parses the text output of "sc qc"; the value follows the first ": " on the line, and the
        // directory of the executable is returned without the start parameter and quotes.
        var directoryLine = result?.Split('\n')?.FirstOrDefault(str => str.Contains("BINARY_PATH_NAME"));
        if (directoryLine == null)
        {
            return null;
        }

        // Example: for the line BINARY_PATH_NAME : "C:\Agent\Brivitro.exe" scheduler-agent, the
        // text after ": " is trimmed, which also drops the carriage return left by splitting on
        // '\n'. The start parameter is then cut off and the quotes removed, giving
        // C:\Agent\Brivitro.exe and the directory C:\Agent.
        var binaryPath = directoryLine.Split(": ")[1].Trim();
        if (binaryPath.EndsWith(SERVICE_START_PARAM))
        {
            binaryPath = binaryPath[..^SERVICE_START_PARAM.Length];
        }

        return Path.GetDirectoryName(binaryPath.Trim().Replace(@"""", ""));
    }

    public string GetServiceAccountLogin()
    {
        var processInfo = NewProcess("sc");
        
        processInfo.Arguments = $"qc \"{SERVICE_NAME}\"";
        var process = Process.Start(processInfo);

        var result = process?.StandardOutput?.ReadToEnd();
        process?.WaitForExit();

        var accountLine = result?.Split('\n')?.FirstOrDefault(str => str.Contains("SERVICE_START_NAME"));
        if (accountLine == null)
        {
            return null;
        }

        return accountLine.Split(": ")[1].Trim().Replace(@"""", "");
    }

    public Result UninstallService()
    {
        // The cached controller is dropped before deleting, so the check after the one-second wait
        // queries the service list afresh. Success means the service is no longer listed;
        // otherwise sc's output becomes the error.
        agentServiceController?.Dispose();
        agentServiceController = null;
        
        var processInfo = NewProcess("sc");
        
        processInfo.Arguments = $"delete \"{SERVICE_NAME}\"";
        var process = Process.Start(processInfo);

        var result = process?.StandardOutput.ReadToEnd();
        process?.WaitForExit();
        Task.Delay(1000).Wait();

        if (AgentServiceController == null)
        {
            return Result.Success();
        }

        return Result.Error(string.Empty, result);
    }

    public bool IsServiceRunning()
    {
        return AgentServiceController?.Status == ServiceControllerStatus.Running;
    }

    public Result InstallService()
    {
        agentServiceController?.Dispose();
        agentServiceController = null;
        
        var processInfo = NewProcess("sc");

        var path = Path.Combine(Environment.CurrentDirectory, "Brivitro.exe");
        if (!File.Exists(path))
        {
            return Result.Error(string.Empty, $"The executable file does not exist: {path}");
        }
            
        // sc needs the space after binPath= and start=. The escaped inner quotes keep the
        // executable path quoted inside the stored command line, so a path with spaces stays one
        // item and scheduler-agent follows as its argument, which GetServiceDirectory later
        // strips.
        processInfo.Arguments = $"create \"{SERVICE_NAME}\" binPath= \"\\\"{path}\\\" {SERVICE_START_PARAM}\" start= auto";
        var process = Process.Start(processInfo);

        var result = process?.StandardOutput?.ReadToEnd();
        process?.WaitForExit();

        // Success is judged by the service now appearing in the service list, not by sc's exit
        // code.
        if (AgentServiceController != null)
        {
            return Result.Success();
        }

        return Result.Error(string.Empty, result);
    }

    public Result StartService()
    {
        try
        {
            AgentServiceController?.Start();
        }
        catch (Exception e)
        {
            // A Win32 inner exception is reported as 'code: message', so ConsoleServiceInstaller
            // can look for specific codes in the text.
            return Result.Error(string.Empty, e.InnerException is Win32Exception win32Exception ? $"{win32Exception.NativeErrorCode}: {win32Exception.Message}" : e.Message);
        }
        try
        {
            // Waits up to ten seconds; a timeout or other failure is swallowed because the
            // refreshed status below decides the result.
            AgentServiceController?.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
        }
        catch
        {
            // Ignored
        }
        AgentServiceController?.Refresh();
        
        if (AgentServiceController?.Status == ServiceControllerStatus.Running)
        {
            return Result.Success();
        }

        return Result.Error(string.Empty, "The service did not start.");
    }

    public Result StopService()
    {
        var processInfo = NewProcess("net");
        processInfo.Arguments = $"stop \"{SERVICE_NAME}\"";

        var process = Process.Start(processInfo);

        if (process == null)
        {
            return Result.Error(string.Empty, "Could not start net process");
        }
        var error = process.StandardError.ReadToEnd();
        process.WaitForExit();
        
        // The error stream of net stop is the reported error; success needs exit code 0 and a
        // refreshed status of Stopped.
        if (process.ExitCode == 0)
        {
            AgentServiceController?.Refresh();

            if (AgentServiceController?.Status == ServiceControllerStatus.Stopped)
            {
                return Result.Success();
            }
        }

        return Result.Error(string.Empty, error);
    }

    public void SetDescription()
    {
        var processInfo = NewProcess("sc");
            
        processInfo.Arguments = $"description \"{SERVICE_NAME}\" \"{SERVICE_DESCRIPTION}\"";
        var process = Process.Start(processInfo);

        process?.WaitForExit();
    }

    /// <summary>
    /// ArgumentList passes each item as its own argument, so a login or password containing spaces
    /// needs no manual quoting. The change counts only if sc exits with 0 and sc qc then reports
    /// exactly the same login string, for example .\svcuser as formed by ServiceAccountUpdater.
    /// </summary>
    public bool SetAccount(string login, string password)
    {
        var processInfo = NewProcess("sc");
            
        processInfo.ArgumentList.Add("config");
        processInfo.ArgumentList.Add(SERVICE_NAME);
        processInfo.ArgumentList.Add("obj=");
        processInfo.ArgumentList.Add(login);
        processInfo.ArgumentList.Add("password=");
        processInfo.ArgumentList.Add(password);
        var process = Process.Start(processInfo);
        process?.StandardOutput?.ReadToEnd(); 
        process?.WaitForExit();
        if (process?.ExitCode == 0 && GetServiceAccountLogin() == login)
        {
            return true;
        }

        return false;
    }
}
