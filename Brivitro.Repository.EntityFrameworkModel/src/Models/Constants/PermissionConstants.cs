/*
 * String constants that name each permission scope, one per kind of asset: databases, glossary,
 * reporting, domains, areas, the repository, and portal dashboards along with their datasets.
 * Referencing these constants keeps every scope spelled the same way across all callers.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Constants
{
    public static class PermissionConstants
    {
        public const string PERMISSION_DATABASE = "DATABASE";
        public const string PERMISSION_GLOSSARY = "GLOSSARY";
        public const string PERMISSION_REPORTING = "REPORTING";
        public const string PERMISSION_DOMAIN = "DOMAIN";
        public const string PERMISSION_AREA = "AREA";
        public const string PERMISSION_REPOSITORY = "REPOSITORY";
        public const string PERMISSION_PORTAL_DASHBOARD = "PORTAL_DASHBOARD";
        public const string PERMISSION_PORTAL_DASHBOARD_DATASET = "PORTAL_DASHBOARD_DATASET";
    }
}
