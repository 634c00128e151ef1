namespace Brivitro.Import.PowerBiReportsAndDatasets.Processors
{
    /// <summary>
    /// The status codes the Power BI processors write with their execution log entries: how an
    /// object was imported and how the step ended.
    /// </summary>
    public static class StatusEnum
    {
        public static class ImportedStatus
        {
            public const int Warning = 2;
        }

        public static class ExecutionStatus
        {
            public const int OK = 1;
        }
    }
}
