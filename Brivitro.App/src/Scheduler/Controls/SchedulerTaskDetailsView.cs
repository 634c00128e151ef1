/*
 * Renders a task's options as plain text in one label. The import setter and the data-quality
 * setter each overwrite the whole text, so whichever is called last decides what shows. Nullable
 * options stand for ones the source lacks and are left out, while the required options always
 * appear as Yes or No.
 */
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Brivitro.App.Scheduler.Controls
{
    /// <summary>
    /// The options of the selected task: those of an import or of a data quality run.
    /// </summary>
    public class SchedulerTaskDetailsView : UserControl, ISchedulerTaskDetailsView
    {
        private readonly LabelControl detailsLabelControl;

        public SchedulerTaskDetailsView()
        {
            detailsLabelControl = new LabelControl { Name = "detailsLabelControl", Dock = DockStyle.Fill };
            Controls.Add(detailsLabelControl);
        }

        public void SetImportCommandDetails(SharedDatabaseTypeEnum.DatabaseType? databaseType, bool fullReimport,
            bool? importAutomaticLineage, bool? importCopyHistory, bool? parseSQL, bool? importBasicStatistics, bool? importReportsUsage)
        {
            // Lines come in a fixed order: source, full reimport, then the five optional ones in
            // parameter order. For example, parseSQL null with every other option set gives six
            // lines, with no Parse SQL line.
            StringBuilder details = new StringBuilder();
            details.AppendLine("Source: " + (databaseType?.ToString() ?? "-"));
            details.AppendLine("Full reimport: " + YesNo(fullReimport));
            AppendOption(details, "Import automatic lineage", importAutomaticLineage);
            AppendOption(details, "Import copy history", importCopyHistory);
            AppendOption(details, "Parse SQL", parseSQL);
            AppendOption(details, "Import basic statistics", importBasicStatistics);
            AppendOption(details, "Import reports usage", importReportsUsage);
            detailsLabelControl.Text = details.ToString();
        }

        public void SetDataQualityDetails(SharedDatabaseTypeEnum.DatabaseType? databaseType, HashSet<int> severity)
        {
            // Severity values are sorted ascending and comma-joined, so {3, 1, 2} shows "1, 2, 3";
            // a null or empty set shows "-".
            detailsLabelControl.Text = "Source: " + (databaseType?.ToString() ?? "-")
                + System.Environment.NewLine
                + "Severity: " + (severity?.Any() == true ? string.Join(", ", severity.OrderBy(x => x)) : "-");
        }

        /// <summary>
        /// An option the source does not have (null) is not listed.
        /// </summary>
        private static void AppendOption(StringBuilder details, string name, bool? value)
        {
            if (value.HasValue)
            {
                details.AppendLine(name + ": " + YesNo(value.Value));
            }
        }

        private static string YesNo(bool value) => value ? "Yes" : "No";
    }
}
