/*
 * Converts import progress states between enum values, stored upper-case codes and display text;
 * StatusToString and StringToStatus are inverses for the seven coded states, with Error stored as
 * "FAIL".
 */
namespace Brivitro.Import.Enums
{
    public class ImportProgressStatusEnum
    {
        public enum ImportProgressStatus { None, InProgress, OK, Warning, Error, Cancel, Canceling, Canceled,
            // The desktop program's progress-row states (StatusToString gives an empty string for them).
            NotStarted, Done, DoneWithWarnings, NotRequired, NotImported, CancellationInProgress, Success};

        /// <summary>
        /// None and a null status both show as empty text, and InProgress gets a spaced label;
        /// every other member shows its enum name, so Error displays as "Error" while its stored
        /// code is "FAIL".
        /// </summary>
        public static string StatusToStringForDisplay(ImportProgressStatus? status)
        {
            return status switch
            {
                ImportProgressStatus.None or null => string.Empty,
                ImportProgressStatus.InProgress => "In progress",
                _ => status.ToString(),
            };
        }

        public static string StatusToString(ImportProgressStatus? status)
        {
            return status switch
            {
                ImportProgressStatus.InProgress => "IN PROGRESS",
                ImportProgressStatus.OK => "OK",
                ImportProgressStatus.Warning => "WARNING",
                ImportProgressStatus.Error => "FAIL",
                ImportProgressStatus.Cancel => "CANCEL",
                ImportProgressStatus.Canceling => "CANCELING",
                ImportProgressStatus.Canceled=> "CANCELED",
                _ => string.Empty,
            };
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and unknown, empty or null text gives None rather
        /// than null, so a desktop row state written as an empty string reads back as None.
        /// </summary>
        public static ImportProgressStatus? StringToStatus(string status)
        {
            return status switch
            {
                "IN PROGRESS" => ImportProgressStatus.InProgress,
                "OK" => ImportProgressStatus.OK,
                "WARNING" => ImportProgressStatus.Warning,
                "FAIL" => ImportProgressStatus.Error,
                "CANCEL" => ImportProgressStatus.Cancel,
                "CANCELING" => ImportProgressStatus.Canceling,
                "CANCELED" => ImportProgressStatus.Canceled
,
                _ => ImportProgressStatus.None,
            };
        }

    }
}
