/*
 * Defines an exception whose message names the machine of an already active scheduler agent, and a
 * licence check that queries the functionalities again on every read of HasLicense.
 */
using System;
using Brivitro.Scheduler.Models;
using Brivitro.App.Licences;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.App.Scheduler;

public class ActiveAgentAlreadyExistsException : Exception
{
    public ActiveAgentAlreadyExistsException(SchedulerAgent agent) : base($"There is already an active agent running with machine name: {agent.MachineName}.")
    {

    }
}

public static class SchedulerHelper
{
    public static bool HasLicense => Functionalities.HasFunctionality(FunctionalityEnum.Functionality.SchedulerInTheApp);
}
