/*
 * Kinds of ribbon message, from new version and update notices to portal, agent, scheduler and
 * profile warnings.
 */
namespace Brivitro.App.Forms
{
    public enum RibbonMessageType
    {
        NewVersion,
        Update,
        PortalNotConfigured,
        NoActiveAgents,
        AgentsOutOfDate,
        SchedulerMigration,
        PersonalProfilesRemoval,
    }
}
