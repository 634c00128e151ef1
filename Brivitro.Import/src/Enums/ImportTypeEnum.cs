/*
 * Maps each ImportType member to its upper-case code, e.g. CMD to "CMD" and Scheduler to
 * "SCHEDULER"; a value outside the members yields null.
 */
namespace Brivitro.Import.Enums
{
    public static class ImportTypeEnum
    {
        public enum ImportType { Desktop, CMD, Scheduler}


        public static string TypeToString(ImportType importType)
        {
            switch (importType)
            {
                case ImportType.Desktop:
                    return "DESKTOP";
                case ImportType.CMD:
                    return "CMD";
                case ImportType.Scheduler:
                    return "SCHEDULER";
                default:
                    return null;
            }
        }
    }
}
