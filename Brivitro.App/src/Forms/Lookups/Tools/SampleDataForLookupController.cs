/*
 * Builds the grid columns and matching rows that preview sample values of database columns.
 * PrepareColumnsForSampleData turns each column into a grid column keyed by its ColumnId. It
 * classifies the column through PrepareTooltip, which also writes a WarningType back onto the
 * column, and moves columns that get a warning to the front. PrepareDataSourceForSampleData builds
 * rows as ExpandoObjects whose keys are the same ColumnId strings, so each cell binds to its
 * column through FieldName. A final row reports how many unique values were left out of the
 * preview.
 */
using Brivitro.App.Tools.Exceptions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Lookups.Tools
{
    public class SampleDataForLookupController
    {
        /// <summary>
        /// Only used inside the warning tips, to name the process the user is about to run.
        /// </summary>
        private readonly string processName;

        private string NotConnectedOrDataNotFetchedTip => "Could not connect to database or get sample values,"
                                                        + $"{Environment.NewLine}this column's unique values will not be fetched.";
        /// <summary>
        /// The 100000 in this text matches the threshold checked in PrepareTooltip; change both
        /// together.
        /// </summary>
        private string OverMaxValuesTip => $"Column contains more than {100000} values, "
                                            + $"which is the capacity of Lookups. Only {100000} values will be fetched."
                                            + $"{Environment.NewLine}Make sure it is a lookup (reference data)."
                                            + $"{Environment.NewLine}The {processName} process might take a while.";
        /// <summary>
        /// The 1000 here matches the lower threshold in PrepareTooltip.
        /// </summary>
        private string OverMaxValuesWithNoVerificationTip => $"Column contains more than {1000} unique values."
                                                        + $"{Environment.NewLine}Make sure it is a lookup (reference data)."
                                                        + $"{Environment.NewLine}The {processName} process might take a while.";

        public SampleDataForLookupController(string processName)
        {
            this.processName = processName;
        }

        /// <summary>
        /// anyWarning is only ever set to true here, never cleared, so a caller can accumulate it
        /// across several calls.
        /// </summary>
        public GridColumn[] PrepareColumnsForSampleData(IEnumerable<ColumnWithSampleValues> columns, ref bool anyWarning)
        {
            var gridColumns = new List<GridColumn>();

            foreach (ColumnWithSampleValues column in columns)
            {
                // One line each for database, table and column name, with the first two wrapped in
                // gray color tags.
                var caption = string.Join(Environment.NewLine,
                                $"<color=150,150,150>{column.DatabaseName}</color>",
                                $"<color=150,150,150>{column.TableName}</color>",
                                $"{column.ColumnName}");

                var sampleColumn = new GridColumn()
                {
                    Name = column.ColumnName,
                    FieldName = column.ColumnId.ToString(CultureInfo.CurrentCulture.NumberFormat),
                    Caption = caption,
                    Visible = true,
                    MaxWidth = 400,
                };

                bool isWarning = PrepareTooltip(column, out string tip);
                if (isWarning)
                {
                    sampleColumn.ToolTip = tip;
                    sampleColumn.ImageOptions.Image = Brivitro.Resources.Resources.warning_16;
                    sampleColumn.ImageOptions.Alignment = StringAlignment.Far;
                }

                sampleColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
                // A memo editor lets the multi-line sample values display in the cell.
                sampleColumn.ColumnEdit = new RepositoryItemMemoEdit();

                if (isWarning)
                {
                    // Inserting at index 0 places each warned column before all earlier ones, so
                    // warned columns end up in reverse input order: inputs A(warn), B, C(warn)
                    // give C, A, B.
                    gridColumns.Insert(0, sampleColumn);
                }
                else
                {
                    gridColumns.Add(sampleColumn);
                }

                anyWarning = anyWarning || isWarning;
            }

            return gridColumns.ToArray();
        }

        /// <summary>
        /// Returns count rows plus one summary row; row r holds the r-th sample of every column. A
        /// column with fewer samples gets empty strings in the remaining rows. If count is zero or
        /// less, only the summary row is returned.
        /// </summary>
        public static List<object> PrepareDataSourceForSampleData(List<ColumnWithSampleValues> sampleDataFromDatabase, int count, Form owner)
        {

            int count1 = 0;
            var result = new List<object>();
            while (result.Count < count)
            {
                dynamic expando = new ExpandoObject();
                for (int i = 0; i < sampleDataFromDatabase.Count; i++)
                {

                    ColumnWithSampleValues column = sampleDataFromDatabase[i];

                    object value = null;

                    try
                    {
                        if (count1 < column.Values.Count)
                        {
                            // Null or empty samples show as "(empty)" so they differ from padding
                            // cells, which stay blank.
                            value = String.IsNullOrEmpty(column.Values[count1].Value) ? "(empty)" : column.Values[count1].Value;
                        }
                        else
                        {
                            value = string.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        // After the handler runs, value is still null and is stored for this cell.
                        GeneralExceptionHandling.Handle(ex, owner);
                    }

                    var dictionary = (IDictionary<String, Object>)expando;
                    var key = column.ColumnId.ToString(CultureInfo.CurrentCulture.NumberFormat);
                    // If two columns share a ColumnId, the first one's value is kept.
                    if (!dictionary.ContainsKey(key))
                    {
                        dictionary.Add(key, value);
                    }

                }
                result.Add(expando);
                count1++;
            }

            // adding one row with additional messages
            dynamic expando1 = new ExpandoObject();
            for (int i = 0; i < sampleDataFromDatabase.Count; i++)
            {

                ColumnWithSampleValues column = sampleDataFromDatabase[i];

                object value = null;

                try
                {
                    // Example: count 20, 150 unique values and 20 fetched gives "+ 130 more unique
                    // values". If fewer than count values were fetched, the cell stays empty.
                    value = (column.ColumnUniqueValuesCount > count && column.Values.Count == count)
                        ? $"+ {column.ColumnUniqueValuesCount - count} more unique values"
                        : string.Empty;
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, owner);
                }

                var dictionary = (IDictionary<String, Object>)expando1;
                var key = column.ColumnId.ToString(CultureInfo.CurrentCulture.NumberFormat);
                if (!dictionary.ContainsKey(key))
                {
                    dictionary.Add(key, value);
                }
            }
            result.Add(expando1);
            return result;
        }

        /// <summary>
        /// Checks run in order and the first match wins. A column with no values passes the All
        /// check and counts as not downloaded. With 5000 unique values the column gets
        /// VerifyIfLookupValue, and with 200000 it gets only MoreThenMaxValues.
        /// </summary>
        private bool PrepareTooltip(ColumnWithSampleValues column, out string tip)
        {
            if (column.ColumnUniqueValuesCount < 0)
            {
                column.WarningType = WarningType.ConnectionFailed;
                tip = NotConnectedOrDataNotFetchedTip;
                return true;
            }

            if(column.Values.All(x => string.IsNullOrEmpty(x.Value)))
            {
                column.WarningType = WarningType.SampleDataNotDownloaded;
                tip = NotConnectedOrDataNotFetchedTip;
                return true;
            }

            if (column.ColumnUniqueValuesCount > 100000)
            {
                column.WarningType = WarningType.MoreThenMaxValues;
                tip = OverMaxValuesTip;
                return true;
            }

            if (column.ColumnUniqueValuesCount > 1000)
            {
                column.WarningType = WarningType.VerifyIfLookupValue;
                tip = OverMaxValuesWithNoVerificationTip;
                return true;
            }

            // When no warning applies, the column's WarningType is left as it was.
            tip = String.Empty;
            return false;
        }
    }
}
