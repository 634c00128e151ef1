/*
 * Lists three server kinds, each pinned to an explicit integer value starting at zero.
 */
namespace Brivitro.Scheduler.Controllers
{
    public enum ServerType
    {
        Maintenance = 0,
        Standalone = 1,
        DesktopFeature = 2,
    }
}
