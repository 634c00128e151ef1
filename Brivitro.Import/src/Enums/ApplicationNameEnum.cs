/*
 * Maps each ApplicationName member to an upper-case code string; a value outside the three
 * members, such as a cast integer, falls to the default branch and yields null.
 */
namespace Brivitro.Import.Enums
{
    public static class ApplicationNameEnum
    {
        public enum ApplicationName { Desktop, Agent, Portal }

        public static string TypeToString(ApplicationName applicationName)
        {
            switch (applicationName)
            {
                case ApplicationName.Desktop:
                    return "DESKTOP";
                case ApplicationName.Agent:
                    return "AGENT";
                case ApplicationName.Portal:
                    return "PORTAL";
                default:
                    return null;
            }
        }
    }
}
