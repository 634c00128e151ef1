/*
 * Names for SQL Server Agent objects: a pseudo database label, msdb (the system database that
 * stores Agent jobs) and four property labels.
 */
namespace Brivitro.Helpers.Consts
{
    public class SqlServerConsts
    {
        public const string SQL_SERVER_JOB_DB = "<SQL Server Agent Objects>";
        public const string SQL_SERVER_SYSTEM_DB = "msdb";
        public const string OWNER_EP = "Owner";
        public const string CATEGORY_EP = "Category";
        public const string SCHEDULE_EP = "Is scheduled";
        public const string ENABLED_EP = "Is enabled";
    }
}
