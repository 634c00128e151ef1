/*
 * Backs the lookup-values grids and links table columns to a lookup, optionally loading each
 * column's current values from its source database through data profiling. The grid handlers
 * format, sort, group, color and mark cells in the "ValueStatus" and "MapTo" columns, and
 * `LookupsValuesComparer` fixes the status order used for both sorting and group expansion. Column
 * linking runs `ShowSampleData` for row counts and open connections, then handles one database at
 * a time, linking each column with its values or, if that fails, with a plain link. All of this
 * goes through the shared progress wait form and `StaticData.UnitOfWork`, and every database
 * connection opened along the way has its SSH connection closed in a `finally` block.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.DataProfiling.Enums;
using Brivitro.App.DataProfiling.Models;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Forms.ColumnControls;
using Brivitro.App.Licences;
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.Lookups;
using Brivitro.App.UserControls.LookupValues;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.CustomControls;
using Brivitro.CustomMessageBox;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.Common.Enums;
using Brivitro.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Data.PersonalSettings;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectSubtypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Tracking.Helpers.Tracking;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brivitro.Repository.EntityFrameworkModel.Models;
using DevExpress.Data;
using Brivitro.Import.Models;

namespace Brivitro.App.Forms.Lookups
{
    public class LookupsHelper
    {
        #region static images
        /// <summary>
        /// Lazily built base64 copies of the three status icons, filled by the properties below on
        /// first use and kept for the rest of the process; a null or empty value means "not built
        /// yet", so a failed conversion is retried on the next request.
        /// </summary>
        private static string approvedValueBase64Image;
        private static string rejectedValueBase64Image;
        private static string forReviewValueBase64Image;
        
        private static string ApprovedValueBase64Image
        {
            get
            {
                // Builds the string only on the first request, by passing the approved-status icon
                // from `GetImageByStatus` through `ImagesHelper`; later calls return the cached
                // string. The two properties below follow the same pattern for their statuses.
                if (string.IsNullOrEmpty(approvedValueBase64Image))
                {
                    approvedValueBase64Image = ImagesHelper.GetBase64FromImage(GetImageByStatus(LookupValueRowExtended.ApprovedValueStatus));
                }
                return approvedValueBase64Image;
            }
        }
        private static string RejectedValueBase64Image
        {
            get
            {
                if (string.IsNullOrEmpty(rejectedValueBase64Image))
                {
                    rejectedValueBase64Image = ImagesHelper.GetBase64FromImage(GetImageByStatus(LookupValueRowExtended.RejectedValueStatus));
                }
                return rejectedValueBase64Image;
            }
        }
        private static string ForReviewValueBase64Image
        {
            get
            {
                if (string.IsNullOrEmpty(forReviewValueBase64Image))
                {
                    forReviewValueBase64Image = ImagesHelper.GetBase64FromImage(GetImageByStatus(LookupValueRowExtended.ForReviewValueStatus));
                }
                return forReviewValueBase64Image;
            }
        }
        #endregion

        /// <summary>
        /// Tooltip text with inline `&lt;i&gt;` markup, so it only renders as intended in a control
        /// that interprets HTML-style tags.
        /// </summary>
        public static string LinkingLookupWithValuesTooltip => "Brivitro will connect to database, fetch unique values and add them to the Lookup as <i>For review</i>.";
        /// <summary>
        /// True while a form named "PreviewLookupValuesForm" is open, because
        /// `PreviewLookupValuesForm` looks it up by that name in `Application.OpenForms`.
        /// </summary>
        public static bool IsPreviewLookupValuesFormShown => PreviewLookupValuesForm != null;
        public static bool HasLicense => Brivitro.App.Licences.Functionalities.HasFunctionality(FunctionalityEnum.Functionality.LookupsValues);
        /// <summary>
        /// Returns null both when no such form is open and when the form with that name is of
        /// another type.
        /// </summary>
        public static PreviewLookupValuesForm PreviewLookupValuesForm => Application.OpenForms["PreviewLookupValuesForm"] as PreviewLookupValuesForm;

        /// <summary>
        /// Turns the single-character status stored in "ValueStatus" into a label. Approved values
        /// are shown as "Values", which is the label group rows and filters display. Non-char cell
        /// values and unknown characters keep the grid's default text.
        /// </summary>
        public static void LookupValuesGridViewCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column?.FieldName == "ValueStatus")
            {
                object value = e.Value;

                // Group rows and filter items can pass values that are not chars, so the type is
                // checked before the cast.
                if (value is char)
                {
                    switch ((char)value)
                    {
                        case LookupValueRowExtended.ApprovedValueStatus:
                            e.DisplayText = "Values";
                            break;
                        case LookupValueRowExtended.RejectedValueStatus:
                            e.DisplayText = "Rejected";
                            break;
                        case LookupValueRowExtended.ForReviewValueStatus:
                            e.DisplayText = "For Review";
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the grid's default ordering of the "ValueStatus" column with
        /// `LookupsValuesComparer`. With ascending order this gives Rejected, For review, then
        /// Approved.
        /// </summary>
        public static void LookupValuesGridViewCustomColumnSort(CustomColumnSortEventArgs e)
        {
            if (e.Column?.FieldName == "ValueStatus")
            {
                try
                {
                    // If either value is not a boxed char, the cast throws and the empty catch
                    // leaves `Handled` false, so the grid falls back to its own comparison for
                    // that pair.
                    var firstValue = (char)e.Value1;
                    var secondValue = (char)e.Value2;

                    // Setting `Handled` is what makes the grid use `Result`; without it the
                    // computed value is ignored.
                    e.Result = new LookupsValuesComparer().Compare(firstValue, secondValue);
                    e.Handled = true;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Shows the "MapTo" column only while the Rejected group is expanded, and hides it when
        /// that group is collapsed. Expanding or collapsing any other group leaves the column as it
        /// is.
        /// </summary>
        public static void LookupValuesGridViewGroupRowExpandedChanged(GridView gridView, int rowHandle)
        {
            var groupRowDisplayText = gridView.GetGroupRowDisplayText(rowHandle);
            // Matches the trimmed group text against "Rejected", the label
            // `LookupValuesGridViewCustomColumnDisplayText` assigns, so changing that label
            // requires changing this string too.
            if (groupRowDisplayText?.Trim() == "Rejected")
            {
                var groupRowExpanded = gridView.GetRowExpanded(rowHandle);
                gridView.Columns["MapTo"].Visible = groupRowExpanded;
            }
        }
        /// <summary>
        /// Paints group rows with the view's group-row background color, so they keep one look
        /// whatever row styles apply to data rows.
        /// </summary>
        public static void LookupValuesGridViewRowStyle(GridView gridView, RowStyleEventArgs e)
        {
            if (gridView.IsGroupRow(e.RowHandle))
            {
                e.Appearance.BackColor = gridView.PaintAppearance.GroupRow.BackColor;
                // `HighPriority` keeps this background even when the group row is focused or
                // selected.
                e.HighPriority = true;
            }
        }
        /// <summary>
        /// Appends the number of child rows to each group caption, so a group whose value text is
        /// "For Review" with 12 rows reads "For Review [12]".
        /// </summary>
        public static void LookupValuesGridViewCustomDrawGroupRow(GridView gridView, RowObjectCustomDrawEventArgs e)
        {
            if (e.Info is GridGroupRowInfo info)
            {
                // `GroupValueText` already holds the formatted status label, so only the count is
                // added.
                info.GroupText = $"{info.GroupValueText} " +
                    $"[{gridView.GetChildRowCount(e.RowHandle)}]";
            }
        }
        /// <summary>
        /// Marks a "MapTo" cell with a small colored triangle in its top-right corner when the cell
        /// holds a value that is not among the lookup's approved values. It returns without drawing
        /// for empty cells, other columns, or when the controller or its approved list is missing,
        /// and `GetTooltipForMapToColumn` uses the same checks to explain the mark.
        /// </summary>
        public static void LookupValuesGridViewCustomDrawCell(GridView gridView, LookupValuesDataSourceController lookupValuesDataSourceController, RowCellCustomDrawEventArgs e)
        {
            var cachedValue = e?.CellValue?.ToString();

            if (string.IsNullOrEmpty(cachedValue))
            {
                return;
            }

            if (gridView == null)
            {
                return;
            }

            if (e.Column?.FieldName != "MapTo")
            {
                return;
            }

            var uniqueApprovedValuesForMapTo = lookupValuesDataSourceController?.ApprovedValuesForMapToEditor;

            if (uniqueApprovedValuesForMapTo == null)
            {
                return;
            }

            // Cells whose value is already an approved value get normal drawing only.
            if (uniqueApprovedValuesForMapTo.Contains(cachedValue))
            {
                return;
            }

            // The triangle is `triangleMargin` pixels on each side, measured inward from the
            // cell's right edge.
            const int triangleMargin = 6;
            int startX = e.Bounds.Location.X + e.Bounds.Width - triangleMargin;
            int startY = e.Bounds.Location.Y;

            // Vertices are the right edge six pixels down, a point six pixels left of the right
            // edge at the top, and the top-right corner. For bounds X=100, Y=40, Width=80:
            // startX=174, giving (180,46), (174,40), (180,40).
            Point[] points = {
                new Point(startX + triangleMargin, startY + triangleMargin),
                new Point(startX, startY),
                new Point(startX + triangleMargin, startY)
            };

            Color cornerColor = Color.FromArgb(203, 170, 39);

            // The cell is drawn normally first so the triangle sits on top of its content, and
            // `Handled` stops the grid from drawing the cell a second time over the triangle.
            e.DefaultDraw();
            e.Cache.FillPolygon(points, cornerColor);
            e.Handled = true;
        }
        /// <summary>
        /// Supplies a tooltip for the "MapTo" cells that `LookupValuesGridViewCustomDrawCell`
        /// marks. It only reacts when the mouse is over a data row's "MapTo" cell in this view's
        /// grid control, and then only when the value is not among the approved values.
        /// </summary>
        public static void GetTooltipForMapToColumn(GridView gridView, LookupValuesDataSourceController lookupValuesDataSourceController, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (gridView == null || e?.SelectedControl != gridView?.GridControl)
            {
                return;
            }

            var hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo?.Column == null || hitInfo.RowHandle < 0)
            {
                return;
            }

            var fieldName = hitInfo.Column.FieldName;
            if (fieldName != "MapTo")
            {
                return;
            }

            var cachedValue = gridView.GetRowCellValue(hitInfo.RowHandle, fieldName)?.ToString();

            if (string.IsNullOrEmpty(cachedValue))
            {
                return;
            }

            var uniqueApprovedValuesForMapTo = lookupValuesDataSourceController?.ApprovedValuesForMapToEditor;

            if (uniqueApprovedValuesForMapTo == null)
            {
                return;
            }

            // The check matches the drawing handler, so a tooltip appears exactly on the cells
            // that carry the corner triangle.
            if (!uniqueApprovedValuesForMapTo.Contains(cachedValue))
            {
                var ssI = new SuperToolTipSetupArgs();
                ssI.Contents.Text = "This value does not exist in the Lookup's Values";
                // `Object` identifies the tooltip by hit-test area plus row handle, so moving to
                // another row counts as a new tooltip target and the tooltip is refreshed.
                e.Info = new ToolTipControlInfo()
                {
                    Object = hitInfo.HitTest.ToString() + hitInfo.RowHandle.ToString(),
                    ToolTipType = ToolTipType.SuperTip,
                    SuperTip = new SuperToolTip()
                };
                e.Info.SuperTip.Setup(ssI);
            }
        }
        /// <summary>
        /// Keeps at most one preview window open. An already open window gets the new parameters
        /// and focus, and otherwise a new modeless window is created, initialized and shown.
        /// </summary>
        public static void ShowPreviewLookupValuesForm(int lookupId, int? lookupDatabaseId, string lookupName, IMetadataEditorUserControl metadataEditorUserControl)
        {
            try
            {
                // Without a database id there is nothing to preview, so the call is silently
                // ignored.
                if (!lookupDatabaseId.HasValue)
                {
                    return;
                }
                // Reuses the open window instead of creating a second one, since
                // `PreviewLookupValuesForm` only ever finds one form by name.
                if (IsPreviewLookupValuesFormShown)
                {
                    PreviewLookupValuesForm?.SetParameters(lookupId, lookupDatabaseId.Value, lookupName, metadataEditorUserControl);
                    PreviewLookupValuesForm?.Focus();
                    return;
                }
                // `Init` runs before `SetParameters`, and the form is shown only after both have
                // run.
                PreviewLookupValuesForm form = new PreviewLookupValuesForm();
                form.Init();
                form.SetParameters(lookupId, lookupDatabaseId.Value, lookupName, metadataEditorUserControl);
                form.Show();
            }
            catch (Exception ex)
            {
                // The error is reported against the editor's form, and any preview window left
                // half set up is closed.
                GeneralExceptionHandling.Handle(ex, metadataEditorUserControl?.FindForm());
                PreviewLookupValuesForm?.Close();
            }
        }
        /// <summary>
        /// Opens the import dialog modally and returns whether the user changed anything in it. It
        /// returns false when an exception is handled or when the form is already disposed after
        /// `SetParameters`, in which case no dialog is shown.
        /// </summary>
        public static bool ShowImportLookupValuesForm(int lookupId, string lookupName, IMetadataEditorUserControl metadataEditorUserControl, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, int? focusedColumnId = null)
        {
            try
            {
                using var form = new ImportLookupValuesForm(dataProfilingService, dataProfilingManagerService);
                form.SetParameters(lookupId, lookupName, focusedColumnId);
                // `SetParameters` can leave the form disposed; `ShowDialog` on a disposed form
                // would throw, so that case skips to returning false.
                if (!form.IsDisposed)
                {
                    form.ShowDialog();
                    return form.AnythingChanged;
                }
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, metadataEditorUserControl?.FindForm());
            }

            return false;
        }

        /// <summary>
        /// Prepares a lookup-values grid: sets "MapTo" visibility, allows fixed groups, removes the
        /// focus rectangle and, when grouping is on, expands only the group for
        /// `valueStatusToExpand`. The view must contain a "MapTo" column.
        /// </summary>
        public static void SetupLookupsValuesGridView(GridView gridView, bool viewWithGrouping = true, bool hideMapToColumn = true, char valueStatusToExpand = LookupValueRowExtended.ApprovedValueStatus)
        {
            gridView.Columns["MapTo"].Visible = !hideMapToColumn;
            gridView.OptionsBehavior.AllowFixedGroups = DefaultBoolean.True;
            gridView.FocusRectStyle = DrawFocusRectStyle.None;
            if (viewWithGrouping)
            {
                ExpandValuesGroup(gridView, valueStatusToExpand);
            }
        }

        /// <summary>
        /// Collapses every group and then expands the one holding `valueStatus`. This only happens
        /// when the grid is bound to a `BindingList&lt;LookupValueRow&gt;` that contains that
        /// status; otherwise all groups stay collapsed.
        /// </summary>
        public static void ExpandValuesGroup(GridView gridView, char valueStatus)
        {
            if (gridView == null)
            {
                return;
            }

            gridView.CollapseAllGroups();

            if (gridView?.GridControl?.DataSource is BindingList<LookupValueRow> lookupsValuesList)
            {
                var anyWithGivenValueStatus = lookupsValuesList?.Where(x => x.ValueStatus == valueStatus)?.Any() ?? false;
                // The distinct statuses present are put in descending comparer order: Approved,
                // For review, Rejected. Group row handles are derived assuming the group rows
                // appear in this same order.
                var availableValueStatuses = lookupsValuesList?.Select(x => x.ValueStatus)?.Distinct()?.OrderByDescending(x => x, new LookupsValuesComparer())?.ToList();

                if (availableValueStatuses?.Count > 0 && anyWithGivenValueStatus)
                {
                    // Top-level group rows have handles -1, -2, and so on. If only Approved and
                    // Rejected values exist, the list is [Approved, Rejected], so asking for
                    // Rejected gives index 1 and handle -2.
                    var groupRowHandle = -(availableValueStatuses.IndexOf(valueStatus) + 1);
                    gridView.ExpandGroupRow(groupRowHandle);
                }
            }
        }

        /// <summary>
        /// Shows dialog with validation that column can be linkable to current Lookup.
        /// </summary>
        public static bool ProceedLinkingColumnToLookup(ILookupDraggable column, int lookupId, string lookupName)
        {
            if (column == null)
            {
                return false;
            }

            // A column already linked to this lookup needs no change, so false means "nothing to
            // do" here, not an error.
            if (column.LookupId == lookupId)
            {
                return false;
            }

            // Relinking a column that belongs to another lookup needs explicit confirmation; any
            // answer other than Yes cancels. Columns with no current lookup go straight to true.
            if (column.LookupId != null)
            {
                var dialogResult = CustomMessageBoxForm.Show($"Column <b>{column.FullName}</b> is already linked to a different Lookup. " +
                                    $"Are you sure you want to change the link to the <b>{lookupName}</b> Lookup?",
                                    "Linking columns to lookup",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    null,
                                    1,
                                    BrivitroDesktop.MainForm
                                );

                if (dialogResult != DialogResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True only when data profiling is enabled in the service and the database type, or a
        /// custom connector with profiling support, can be profiled. Any exception, including a
        /// null service, gives false.
        /// </summary>
        public static bool CanAddValuesFromDatabase(DatabaseType? databaseType, bool isCustomConnectorWithProfilingSupport, IDataProfilingManagerService dataProfilingManagerService)
        {
            try
            {
                if (dataProfilingManagerService.DataProfilingIsDisabled)
                {
                    return false;
                }

                return ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(databaseType, isCustomConnectorWithProfilingSupport);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same rule as the overload above, with the disabled flag passed in directly instead of
        /// read from the service.
        /// </summary>
        public static bool CanAddValuesFromDatabase(DatabaseType? databaseType, bool isCustomConnectorWithProfilingSupport, bool dataProfilingIsDisabled)
        {
            try
            {
                if (dataProfilingIsDisabled)
                {
                    return false;
                }

                return ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(databaseType, isCustomConnectorWithProfilingSupport);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Opens a connection for `databaseId`, which may prompt the user, then loads the column's
        /// values through the overload below. It returns null if connecting or loading fails. The
        /// SSH connection of the row it creates is always closed before returning.
        /// </summary>
        public static async System.Threading.Tasks.Task<Dictionary<string, long>> LoadValuesFromDatabaseAsync(int columnId, TableSimpleData table, int databaseId, DatabaseType? databaseType, Form owner, CancellationTokenSource cancellationTokenSource, IExceptionHandler exceptionHandler, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
        {
            DatabaseRow databaseRow = null;

            try
            {
                // A null existing row makes `ReturnConnectedDatabaseRow` build a new connection
                // from saved settings or repository data. A cancellation it raises reaches the
                // catch below, which reports it and returns null.
                databaseRow = ReturnConnectedDatabaseRow(null, databaseId, databaseType, owner, cancellationTokenSource.Token, exceptionHandler);
                return await LoadValuesFromDatabaseAsync(columnId, table, databaseRow, new DefaultDesktopHandler(owner), dataProfilingService, dataProfilingManagerService, cancellationTokenSource);
            }
            catch (Exception ex)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                GeneralExceptionHandling.Handle(ex, owner);
                return null;
            }
            finally
            {
                databaseRow?.CloseSSHConnection();
            }
        }

        /// <summary>
        /// Reads up to 100,000 values with their occurrence counts for one column through data
        /// profiling, using the "All" list mode. It then merges values that the repository's
        /// collation treats as equal. Returns null for a missing connection, missing profiling
        /// data, or any failure, which is passed to `exceptionHandler`.
        /// </summary>
        public static async System.Threading.Tasks.Task<Dictionary<string, long>> LoadValuesFromDatabaseAsync(int columnId, TableSimpleData table, DatabaseRow databaseRow, IExceptionHandler exceptionHandler, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, CancellationTokenSource cancellationTokenSource)
        {
            try
            {
                if (databaseRow == null)
                {
                    return null;
                }

                var column = dataProfilingService.SelectOneColumnProfilingData(columnId);

                if (column == null)
                {
                    return null;
                }

                // If no token source is supplied, a new one is made, so the call can't be
                // cancelled from outside.
                var valuesList = await DataProfiler.ReturnColumnMostCommonlyUsedValuesAsync(new ColumnNavigationObject(new TableNavigationObject(table), column, column.ColumnId, null, databaseRow.IdValue, dataProfilingManagerService)
                {
                    ValuesListMode = TopAllRandomEnum.GetStringValue(TopAllRandomEnum.TopAllRandom.All)
                }, databaseRow, 100_000, cancellationTokenSource ?? new CancellationTokenSource());

                // When the repository is accent-sensitive only case is ignored; otherwise accents,
                // kana type and width are ignored too. For "Café"×3 and "cafe"×2 the first gives
                // two entries with 3 and 2, and the second one entry "Café" with 5.
                var comparer = StaticData.IsRepositoryAccentSensitive
                        ? StringComparer.OrdinalIgnoreCase
                        : StringComparer.Create(CultureInfo.InvariantCulture, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth);

                // Blank and whitespace-only values are dropped. Counts of values in the same group
                // are summed, and each key is the group's first value passed through
                // `Shorten(250)`. The dictionary uses the same comparer, so lookups by key follow
                // the same equality rules.
                return valuesList?
                    .Where(x => !string.IsNullOrWhiteSpace(x.Value))
                    .GroupBy(x => x.Value, x => x.Count, comparer)
                    .ToDictionary(x => x.Key.Shorten(250), x => x.Sum(), comparer);
            }
            catch (Exception ex)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                exceptionHandler?.Handle(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches the ten most frequent values of a column ("Top" mode) for a quick sample, each
        /// turned into a For-review lookup value with its count. Returns null when there is no
        /// connection, no profiling data, or a handled error.
        /// </summary>
        public static async System.Threading.Tasks.Task<IEnumerable<LookupValueFromDatabase>> LoadSampleValuesFromDatabaseAsync(int columnId, TableSimpleData tableSimpleData, DatabaseRow databaseRow, IExceptionHandler exceptionHandler, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, CancellationTokenSource cancellationTokenSource = null)
        {
            try
            {
                if (databaseRow == null)
                {
                    return null;
                }

                var column = dataProfilingService.SelectOneColumnProfilingData(columnId);

                if (column == null)
                {
                    return null;
                }

                // `ValuesListRowsCount` on the nested column sets the sample size.
                var valuesList = await DataProfiler.ReturnColumnMostCommonlyUsedValuesAsync(new ColumnNavigationObject(new TableNavigationObject(tableSimpleData), column, columnId, null, databaseRow.IdValue, dataProfilingManagerService)
                {
                    ValuesListMode = TopAllRandomEnum.GetStringValue(TopAllRandomEnum.TopAllRandom.Top),
                    Column = { ValuesListRowsCount = 10 }
                }, databaseRow, cancellationTokenSource ?? new CancellationTokenSource());

                // The result is lazy: filtering and conversion run only when the caller enumerates
                // it. Null entries and null values are skipped, but empty strings are kept.
                return valuesList
                    ?.Where(stringValueWithCount => stringValueWithCount != null && stringValueWithCount.Value != null)
                    .Select(stringValueWithCount => new LookupValueFromDatabase(stringValueWithCount.Value, LookupValueRowExtended.ForReviewValueStatus, columnId, stringValueWithCount.Count));
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown instead of reported, so the caller can stop its own
                // work; only other errors become a null result.
                throw;
            }
            catch (Exception ex)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                exceptionHandler?.Handle(ex);
                return null;
            }
        }

        /// <summary>
        /// Turns merged value counts into For-review lookup values tied to `columnId`. Blank keys
        /// are skipped, and a null dictionary gives null, not an empty list.
        /// </summary>
        public static List<LookupValueFromDatabase> ConvertToLookupValues(int columnId, Dictionary<string, long> result)
        {
            return result?
                .Where(x => !string.IsNullOrWhiteSpace(x.Key))
                .Select(x => new LookupValueFromDatabase(x.Key, LookupValueRowExtended.ForReviewValueStatus, columnId, x.Value))
                ?.ToList();
        }

        /// <summary>
        /// Returns the column's distinct value count from profiling, or -1 when there is no
        /// connection, no profiling data, or a handled error. Cancellation is rethrown so callers
        /// can tell it apart from failure.
        /// </summary>
        public static async System.Threading.Tasks.Task<long> GetUniqueValuesCountFromDatabaseAsync(int columnId, TableSimpleData table, DatabaseRow databaseRow, IExceptionHandler exceptionHandler, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, CancellationTokenSource cancellationTokenSource = null)
        {
            try
            {
                if (databaseRow == null)
                {
                    return -1;
                }

                var column = dataProfilingService.SelectOneColumnProfilingData(columnId);

                if (column == null)
                {
                    return -1;
                }

                return await DataProfiler.ReturnColumnUniqueValuesCounterAsync(new ColumnNavigationObject(new TableNavigationObject(table), column, column.ColumnId, null, databaseRow.IdValue, dataProfilingManagerService), databaseRow, cancellationTokenSource ?? new CancellationTokenSource());
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                exceptionHandler?.Handle(ex);
                return -1;
            }
        }

        /// <summary>
        /// Links the given columns to the lookup, loading each column's database values where a
        /// connection can be made, and records the outcome of each column in its
        /// `LinkingErrorInfo`. It returns true only if no column ends with any message, and
        /// `anythingChanged` reports whether at least one link was made. Cancelling the sample
        /// dialog or the token throws `OperationCanceledException` out of this method, after the
        /// connections collected by the dialog are closed.
        /// </summary>
        public static bool AddColumnsLinksWithCurrentValues<T>(LookupObject lookupObject, List<T> columnsForLinkingWithCurrentValues, CancellationTokenSource currentCancellationTokenSource, ProgressWaitFormSettings progressWaitFormSettings, Form owner, IExceptionHandler exceptionHandler, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, out bool anythingChanged, bool isForSynchronizing = false) where T : LinkedColumnObjectExtended
        {
            bool linkedColumns = true;
            Dictionary<int, DatabaseRow> connectedDatabaseRows = null;

            try
            {
                // The sample dialog must finish first: it supplies each column's row count, keyed
                // by `ElementId`, and any connections it opened, keyed by database id. It throws
                // if the user does not confirm.
                ShowSampleData(owner.Text, lookupObject.Name, columnsForLinkingWithCurrentValues, currentCancellationTokenSource, isForSynchronizing, dataProfilingService, dataProfilingManagerService, out var columnsRowsInfo, out connectedDatabaseRows);

                bool anyValuesLinked = false;
                bool anyLinkWithValues = false;
                // Each column counts toward progress with at most 100,000 rows, matching the load
                // limit. Counts of 50, 250,000 and 0 give a total of 100,050.
                var totalCount = columnsRowsInfo.Sum(x => Math.Min(x.Value, 100_000));
                // With no rows to load, the progress bar has nothing to measure, so a marquee form
                // is shown and every column is linked without values in one call.
                if (totalCount <= 0)
                {
                    ProgressWaitFormInvoker.ShowMarqueeProgressWaitForm(owner, progressWaitFormSettings);
                    anyValuesLinked |= LinkColumnsWithoutValues(lookupObject.Id, columnsForLinkingWithCurrentValues, currentCancellationTokenSource, owner);
                }
                else
                {
                    ProgressWaitFormInvoker.ShowProgressWaitForm(totalCount, owner, progressWaitFormSettings);
                    ProgressWaitFormInvoker.ChangeWaitFormLabel("Linking columns with current values...");

                    // Columns are handled one database at a time, so each database is connected
                    // once. Columns with no `ContainerId` are not processed here and keep no link.
                    foreach (var objectGroup in columnsForLinkingWithCurrentValues.Where(x => x.ContainerId != null).GroupBy(x => x.ContainerId.Value))
                    {
                        DatabaseRow databaseRow = null;

                        try
                        {
                            currentCancellationTokenSource.Token.ThrowIfCancellationRequested();

                            var columns = objectGroup.ToList();
                            // Starts from the connection the sample dialog opened for this
                            // database, or null when it has none. `ConnectToDatabase` tests it and
                            // reconnects if needed.
                            databaseRow = ConnectToDatabase(objectGroup.Key, currentCancellationTokenSource, owner, exceptionHandler, connectedDatabaseRows.AddOrGet(objectGroup.Key, x => null));

                            // If this database can't be reached, its columns are linked without
                            // values. The bar is advanced by their full row counts, not capped at
                            // 100,000.
                            if (databaseRow == null)
                            {
                                anyValuesLinked |= LinkColumnsWithoutValues(lookupObject.Id, columns, currentCancellationTokenSource, owner);
                                ProgressWaitFormInvoker.StepProgressWaitForm(columnsRowsInfo.Where(x => columns.Any(y => y.ElementId == x.Key)).Sum(x => x.Value));
                                continue;
                            }

                            foreach (var column in columns)
                            {
                                // Saving the progress before each column and verifying it
                                // afterwards with the capped count makes each column take up its
                                // share of the bar.
                                ProgressWaitFormInvoker.SaveCurrentProgress();

                                currentCancellationTokenSource.Token.ThrowIfCancellationRequested();

                                var columnId = column.ElementId.Value;

                                // Tries to load the column's values and add them to the lookup;
                                // `anyLinkWithValues` records only this kind of link.
                                var currentLinkWithValues = LinkColumnWithValues(lookupObject.Id, column, databaseRow, currentCancellationTokenSource, dataProfilingService, dataProfilingManagerService, owner);
                                anyLinkWithValues |= currentLinkWithValues;

                                // When loading values fails, the column is still linked with no
                                // values; if that also fails it is marked as not linked.
                                if (!currentLinkWithValues)
                                {
                                    currentCancellationTokenSource.Token.ThrowIfCancellationRequested();

                                    try
                                    {
                                        StaticData.UnitOfWork.Lookups.LinkColumnsToLookup(lookupObject.Id, columnId.Yield());
                                        currentLinkWithValues = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        ProgressWaitFormInvoker.CloseProgressWaitForm();
                                        GeneralExceptionHandling.Handle(ex, "Error while linking columns to Lookup:", owner);

                                        currentLinkWithValues = false;
                                    }

                                    if (currentLinkWithValues)
                                    {
                                        column.LinkingErrorInfo = column.NoValuesButLinked;
                                        column.LinkWithCurrentValues = false;
                                    }
                                }

                                // Throws if the sample dialog gave no row count for this column,
                                // because the dictionary indexer requires the key.
                                int count = columnsRowsInfo[column.ElementId.Value];
                                ProgressWaitFormInvoker.VerifyCurrentProgress(Math.Min(count, 100_000));

                                if (currentLinkWithValues)
                                {
                                    column.LookupId = lookupObject.Id;
                                    anyValuesLinked |= linkedColumns;

                                    // A column with more rows than the 100,000 loaded is linked,
                                    // but its message is replaced with the too-many-values note.
                                    if (count > 100_000)
                                    {
                                        column.LinkingErrorInfo = column.TooManyUniqueValues;
                                    }
                                }
                                else
                                {
                                    // Neither linking path succeeded, so the column's lookup is
                                    // left unchanged.
                                    column.LinkingErrorInfo = column.NoValuesNotLinked;
                                }
                            }
                        }
                        finally
                        {
                            databaseRow?.CloseSSHConnection();
                        }
                    }
                }

                // Any message counts, including notes on columns that were linked, such as linked
                // without values. So a false result can still come with links made.
                bool allLinkedSuccessfully = !columnsForLinkingWithCurrentValues.Any(x => !string.IsNullOrWhiteSpace(x.LinkingErrorInfo));

                // Records one tracking event: "from column values" if any column got values,
                // otherwise "empty" if columns were only linked. Nothing is recorded when no link
                // was made.
                if (anyLinkWithValues)
                {
                    ReferenceDataTrackingHelper.TrackReferenceDataLink(LookupLinkTypeEnum.TypeToString(LookupLinkTypeEnum.LookupLinkType.FROM_COLUMN_VALUES));
                }
                else if (anyValuesLinked)
                {
                    ReferenceDataTrackingHelper.TrackReferenceDataLink(LookupLinkTypeEnum.TypeToString(LookupLinkTypeEnum.LookupLinkType.EMPTY));
                }

                // Assigned only on normal return; when an exception leaves the method, callers get
                // no value.
                anythingChanged = anyValuesLinked || anyLinkWithValues;

                return allLinkedSuccessfully;
            }
            finally
            {
                // Closes every connection handed over by the sample dialog, on success, failure or
                // cancellation alike.
                if (connectedDatabaseRows?.Values?.Any() == true)
                {
                    foreach (var databaseRow in connectedDatabaseRows.Values)
                    {
                        databaseRow?.CloseSSHConnection();
                    }
                }
            }
        }

        /// <summary>
        /// Loads one column's values over the given connection and links the column with them
        /// through `LookupsService`. It returns true only when the service reports success. On
        /// success it stores the sync date and flags values left out because the lookup is full.
        /// Failures are shown to the user and give false.
        /// </summary>
        private static bool LinkColumnWithValues<T>(int lookupId, T column, DatabaseRow databaseRow, CancellationTokenSource currentCancellationTokenSource, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, Form owner) where T : LinkedColumnObjectExtended
        {
            bool linkedColumn = false;

            try
            {
                var columnId = column.ElementId.Value;
                // An object type that can't be parsed falls back to `ObjectType.Constraint` before
                // the table descriptor is built.
                var objectType = SharedObjectTypeEnum.StringToType(column.ObjectType) ?? ObjectType.Constraint;
                ObjectSubtype objectSubtype = SharedObjectSubtypeEnum.StringToType(objectType, column.ObjectSubtype);
                var tableSimpleData = new TableSimpleData(column.ObjectId, column.ObjectName, column.ObjectTitle, column.ObjectSchema, objectType, objectSubtype);

                // `.Result` blocks the calling thread until the load ends; running it through
                // `Task.Run` keeps the async continuations off the blocked thread. A null result,
                // meaning the load failed and was already reported, skips linking.
                var getValuesResult = System.Threading.Tasks.Task.Run(() => LoadValuesFromDatabaseAsync(columnId, tableSimpleData, databaseRow, new DefaultDesktopHandler(owner), dataProfilingService, dataProfilingManagerService, currentCancellationTokenSource)).Result;

                if (getValuesResult != null)
                {
                    var convertedValues = ConvertToLookupValues(columnId, getValuesResult);

                    var lookupService = new App.Lookups.LookupsService(StaticData.UnitOfWork, dataProfilingService, dataProfilingManagerService);
                    var linkColumnToLookupResult = System.Threading.Tasks.Task.Run(() => lookupService.LinkColumnAndAddValuesAsync(lookupId, columnId, convertedValues, currentCancellationTokenSource.Token, 0)).Result;

                    // An exception carried in the service result is shown to the user but not
                    // thrown; success is judged only by `ActionResult`.
                    if (linkColumnToLookupResult.Exception != null)
                    {
                        GeneralExceptionHandling.Handle(linkColumnToLookupResult.Exception, "Error while linking columns to Lookup with given values:", owner);
                    }

                    linkedColumn = linkColumnToLookupResult.ActionResult == ActionResultEnum.ActionResult.OperationCompletedSuccessfully;

                    if (linkedColumn)
                    {
                        column.LastLookupSynchronizationDate = linkColumnToLookupResult.SynchronizationDate;

                        // The link stays successful even when some values were omitted; the
                        // message only warns about it.
                        if (linkColumnToLookupResult.NumberOfOmittedValues > 0)
                        {
                            column.LinkingErrorInfo = column.ValuesNotAddedDueToLookupCapacity;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including ones wrapped by `.Result`, is shown in a message
                // box, and the method returns false.
                GeneralExceptionHandling.Handle(ex, HandlingMethodEnumeration.HandlingMethod.ShowMessageBox, true, owner);
            }

            return linkedColumn;
        }

        /// <summary>
        /// Links all given columns to the lookup in a single call, without loading values. It is
        /// all-or-nothing: every column gets the same "not connected" message, linked or not
        /// linked. Returns true only if the call succeeded and the list had at least one column.
        /// </summary>
        private static bool LinkColumnsWithoutValues<T>(int lookupId, List<T> columns, CancellationTokenSource currentCancellationTokenSource, Form owner) where T : LinkedColumnObjectExtended
        {
            bool linkedColumns = true;
            bool anyValuesLinked = false;

            ProgressWaitFormInvoker.ChangeWaitFormLabel("Failed to connect to database, linking columns...");

            currentCancellationTokenSource?.Token.ThrowIfCancellationRequested();
            bool columnsLinked;

            try
            {
                // Every column must have an `ElementId`; `.Value` on a null one throws, and the
                // catch below treats that as a failed link.
                StaticData.UnitOfWork.Lookups.LinkColumnsToLookup(lookupId, columns.Select(x => x.ElementId.Value));
                columnsLinked = true;
            }
            catch (Exception ex)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                GeneralExceptionHandling.Handle(ex, "Error while linking columns to Lookup:", owner);
                columnsLinked = false;
            }

            // On failure the progress form is already closed and the error shown; the columns keep
            // their previous lookup.
            if (!columnsLinked)
            {
                columns.ForEach(x => x.LinkingErrorInfo = x.NotConnectedNotLinked);
            }
            else
            {
                foreach (var column in columns)
                {
                    column.LinkingErrorInfo = column.NotConnectedButLinked;
                    column.LookupId = lookupId;
                    column.LinkWithCurrentValues = false;
                    anyValuesLinked |= linkedColumns;
                }
            }

            // True only if the single link call succeeded and at least one column was updated.
            return anyValuesLinked;
        }

        /// <summary>
        /// Clears old linking messages on every column, so results from an earlier run can't count
        /// as failures, and shows the sample dialog for them. An empty list skips the dialog and
        /// returns empty dictionaries.
        /// </summary>
        public static void ShowSampleData<T>(string parentWindowCaption, string lookupName, List<T> columnsForLinkingWithCurrentValues, CancellationTokenSource currentCancellationTokenSource, bool isForSynchronizing, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, out Dictionary<int, int> columnsRowInfo, out Dictionary<int, DatabaseRow> connectedDatabaseRows) where T : LinkedColumnObjectExtended
        {
            columnsRowInfo = new Dictionary<int, int>();
            connectedDatabaseRows = new Dictionary<int, DatabaseRow>();

            if (columnsForLinkingWithCurrentValues.Count > 0)
            {
                // Must run before linking, because `AddColumnsLinksWithCurrentValues` judges
                // overall success by whether any message is set afterwards.
                columnsForLinkingWithCurrentValues.ForEach(x => x.LinkingErrorInfo = null);
                var columnsWithValuesData = columnsForLinkingWithCurrentValues.Select(x => new LinkingObjectInfo(x));

                ShowSampleData(parentWindowCaption, lookupName, columnsWithValuesData, currentCancellationTokenSource, isForSynchronizing, dataProfilingService, dataProfilingManagerService, out columnsRowInfo, out connectedDatabaseRows);
            }
        }

        /// <summary>
        /// Shows the sample-data dialog, the link variant or, when `isForSynchronizing` is set, the
        /// import variant. It returns the row counts and open connections the dialog collected. The
        /// caller then owns those connections and must close their SSH connections.
        /// </summary>
        public static void ShowSampleData(string parentWindowCaption, string lookupName, IEnumerable<LinkingObjectInfo> columnsWithValuesData, CancellationTokenSource currentCancellationTokenSource, bool isForSynchronizing, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService, 
            out Dictionary<int, int> columnsRowInfo, out Dictionary<int, DatabaseRow> connectedDatabaseRows)
        {
            columnsRowInfo = new Dictionary<int, int>();
            connectedDatabaseRows = new Dictionary<int, DatabaseRow>();

            SampleDataForLookupForm form;
            if (!isForSynchronizing)
            {
                form = new SampleDataForLinkLookupForm(parentWindowCaption, dataProfilingService, dataProfilingManagerService);
            }
            else
            {
                form = new SampleDataForImportToLookupForm(parentWindowCaption, dataProfilingService, dataProfilingManagerService);
            }

            using (form)
            {
                form.SetParameters(lookupName, currentCancellationTokenSource);
                form.SetValues(columnsWithValuesData);

                // Anything but OK becomes an `OperationCanceledException`, which stops the whole
                // linking run.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    throw new OperationCanceledException();
                }

                // Both results are read before the `using` block disposes the form.
                columnsRowInfo = form.ColumnsRowsInfo;
                connectedDatabaseRows = form.ConnectedDatabaseRows;
            }
        }

        /// <summary>
        /// Reads the database type from the repository, then returns a tested connection through
        /// `ReturnConnectedDatabaseRow`. On error it shows a message box and returns the passed-in
        /// row unchanged, which may be null or untested.
        /// </summary>
        private static DatabaseRow ConnectToDatabase(int databaseId, CancellationTokenSource currentCancellationTokenSource, Form owner, IExceptionHandler exceptionHandler, DatabaseRow databaseRow = null)
        {
            try
            {
                // If no database with this id exists, the type string is null and `StringToType`
                // receives null.
                var databaseIdObject = StaticData.UnitOfWork.Database.Query().Where(d => d.DatabaseId == databaseId);
                var databaseType = SharedDatabaseTypeEnum.StringToType(databaseIdObject.Select(d => d.Type).FirstOrDefault());

                databaseRow = ReturnConnectedDatabaseRow(databaseRow, databaseId, databaseType, owner, currentCancellationTokenSource.Token, exceptionHandler);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, HandlingMethodEnumeration.HandlingMethod.ShowMessageBox, true, owner);
            }

            return databaseRow;
        }

        /// <summary>
        /// Returns connected database (with tested connection).
        /// </summary>
        /// <param name="databaseRow">Existing connected database.</param>
        /// <returns>Returns connected database</returns>
        public static DatabaseRow ReturnConnectedDatabaseRow(DatabaseRow databaseRow, int databaseId, DatabaseType? databaseType, Form owner, CancellationToken cancellationToken, IExceptionHandler exceptionHandler)
        {
            // Check if splash screen is already visible to know if we need to show windows form progress dialog again later
            bool splashScreenInitiallyVisible = ProgressWaitFormInvoker.IsSplashScreenShown;

            // Opens or refreshes the progress form before the first connection test so the user
            // sees activity.
            RestoreOrShowSplashScreen(splashScreenInitiallyVisible, owner);

            try
            {
                // An existing row is reused only when its test succeeds with no message. Any
                // message, even with success, falls through to building a new row.
                if (databaseRow != null)
                {
                    var connectionResult = System.Threading.Tasks.Task.Run(() => databaseRow.TryConnectionAsync(exceptionHandler, cancellationToken, false)).Result;

                    // Closes the progress form only if this method opened it; a form that was
                    // already open stays for the caller.
                    if (connectionResult.IsSuccess && string.IsNullOrEmpty(connectionResult.Message))
                    {
                        if (!splashScreenInitiallyVisible)
                        {
                            ProgressWaitFormInvoker.CloseProgressWaitForm();
                        }
                        return databaseRow;
                    }
                }
            }
            catch (Exception ex)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                DataProfiler.ShowErrorMessageBox(ex, owner);
            }

            // Cancellation is checked between each slow step, so a cancelled run throws here
            // instead of reconnecting.
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                RestoreOrShowSplashScreen(splashScreenInitiallyVisible, owner);

                // The current user's saved connection settings take precedence over the
                // repository's stored database definition.
                PersonalSettingsObject settings = StaticData.UnitOfWork.UserConnections.GetPersonalSettings(StaticData.CurrentLicenseId, databaseId);

                databaseRow = settings != null
                    ? new DatabaseRow(settings, true)
                    : new DatabaseRow(StaticData.UnitOfWork.Database.GetDataById(databaseId), (CustomFieldsSupport)null);
            }
            catch (Exception ex)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
                DataProfiler.ShowErrorMessageBox(ex, owner);
            }

            // If building the row failed, it stays null and the steps below are skipped, so the
            // method returns null.
            cancellationToken.ThrowIfCancellationRequested();

            if (databaseRow != null)
            {
                // Connectors not covered by the licence always give null, even if the connection
                // would work.
                if (DataProfilingUtils.IsConnectorInLicense(databaseType, null, owner))
                {
                    // A non-empty test message means the stored settings did not connect. The
                    // progress form is closed and the connection window is shown so the user can
                    // correct them; whatever that window returns becomes the result.
                    if (!string.IsNullOrEmpty(System.Threading.Tasks.Task.Run(() => databaseRow.TryConnectionAsync(exceptionHandler, cancellationToken, false)).Result.Message))
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        ProgressWaitFormInvoker.CloseProgressWaitForm();

                        databaseRow = DataProfiler.ShowConnectionWindow(databaseId, databaseType, owner, false);
                    }
                }
                else
                {
                    databaseRow = null;
                }
            }

            // Leaves the progress form as the caller had it: closed if it was not open at entry,
            // restored or relabelled if it was.
            if (!splashScreenInitiallyVisible)
            {
                ProgressWaitFormInvoker.CloseProgressWaitForm();
            }
            else
            {
                RestoreOrShowSplashScreen(splashScreenInitiallyVisible, owner);
            }

            return databaseRow;
        }

        /// <summary>
        /// Keeps a progress form on screen while connecting. An open form only has its label
        /// changed, a hidden one that was open at entry is restored if possible, and otherwise a
        /// new marquee form is shown.
        /// </summary>
        private static void RestoreOrShowSplashScreen(bool splashScreenInitiallyVisible, Form owner)
        {
            if (ProgressWaitFormInvoker.IsSplashScreenShown)
            {
                ProgressWaitFormInvoker.ChangeWaitFormLabel("Connecting to database, please wait...");
            }
            else if (splashScreenInitiallyVisible && ProgressWaitFormInvoker.CanBeRestored)
            {
                ProgressWaitFormInvoker.RestoreProgressWaitForm();
            }
            else
            {
                var settings = new ProgressWaitFormSettings
                {
                    FormTitle = "Connecting to database...",
                    ProgressLabel = "Connecting to database, please wait..."
                };
                ProgressWaitFormInvoker.ShowMarqueeProgressWaitForm(owner, settings);
            }
        }

        /// <summary>
        /// Refreshes each linked column's value counter from the lookup's sync statistics. A column
        /// with statistics gets their count, a column synchronized before but missing from them
        /// gets 0, and a never-synchronized column gets null. An empty or null list does nothing.
        /// </summary>
        public static void RefreshLookupValuesCount(int lookupId, IEnumerable<LinkedColumnObject> linkedColumnObjects)
        {
            if (linkedColumnObjects == null || linkedColumnObjects.Count() <= 0)
            {
                return;
            }

            // Statistics are indexed by column id; two rows with the same `ColumnId` would make
            // `ToDictionary` throw.
            var columnsStats = StaticData.UnitOfWork.Lookups.GetLinkedColumnsSyncStats(lookupId).ToDictionary(x => x.ColumnId);
            foreach (var linkedColumn in linkedColumnObjects)
            {
                if (columnsStats.TryGetValue(linkedColumn.ElementId.Value, out var obj))
                {
                    linkedColumn.ValuesStatsCounter = obj.ValuesStatsCounter;
                }
                else if (linkedColumn.LastLookupSynchronizationDate != null)
                {
                    // A sync date without statistics means the column was synchronized and now has
                    // no values, so 0 rather than "unknown".
                    linkedColumn.ValuesStatsCounter = 0;
                }
                else
                {
                    linkedColumn.ValuesStatsCounter = null;
                }
            }
        }

        /// <summary>
        /// Maps a status character to its 16-pixel icon from the shared resources; unknown
        /// characters give null.
        /// </summary>
        public static Image GetImageByStatus(char valueStatus)
        {
            switch (valueStatus)
            {
                case LookupValueRowExtended.ApprovedValueStatus:
                    return Brivitro.Resources.Resources.lookup_value_16;
                case LookupValueRowExtended.ForReviewValueStatus:
                    return Brivitro.Resources.Resources.lookup_value_review_16;
                case LookupValueRowExtended.RejectedValueStatus:
                    return Brivitro.Resources.Resources.lookup_value_rejected_16;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same mapping as `GetImageByStatus` but returns the cached base64 text, built on first
        /// request by the properties at the top of the class.
        /// </summary>
        public static string GetBase64ImageByStatus(char valueStatus)
        {
            switch (valueStatus)
            {
                case LookupValueRowExtended.ApprovedValueStatus:
                    return ApprovedValueBase64Image;
                case LookupValueRowExtended.ForReviewValueStatus:
                    return ForReviewValueBase64Image;
                case LookupValueRowExtended.RejectedValueStatus:
                    return RejectedValueBase64Image;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Fills a lookup picker with the given lookups, all sharing the one image at index 0. Each
        /// item carries the lookup object itself as its value. Existing items are removed first.
        /// </summary>
        public static void PrepareLookupEdit(RepositoryItemImageComboBox edit, IEnumerable<ObjectForMenuObject> lookups, bool addEmptyItem = true)
        {
            edit.Items.Clear();

            var images = new ImageCollection();
            images.AddImage(Brivitro.Resources.Resources.lookup_16);

            var items = lookups
                .Select(x => new ImageComboBoxItem(x.DisplayName, x, 0))
                .ToArray();

            if (addEmptyItem)
            {
                // The optional blank first item has a null value and image index -1, so it shows
                // no icon and clears the selection.
                edit.Items.Add(new ImageComboBoxItem(" ", null, -1));
            }

            edit.Items.AddRange(items);
            // The drop-down shows up to 10 rows: 3 lookups plus the blank item give 4 rows, and 25
            // lookups give 10 with scrolling.
            edit.DropDownRows = Math.Min(10, edit.Items.Count);
            edit.SmallImages = images;
        }

        /// <summary>
        /// Orders status characters so Approved ranks above For review, and For review above
        /// Rejected. `ExpandValuesGroup` uses it in descending order and the grid's custom sort in
        /// ascending order.
        /// </summary>
        public class LookupsValuesComparer : IComparer<char>
        {
            public int Compare(char firstStatus, char secondStatus)
            {
                if (firstStatus == secondStatus)
                {
                    return 0;
                }

                // Approved ranks above everything except itself, which was handled by the equality
                // check above.
                if (firstStatus == LookupValueRowExtended.ApprovedValueStatus)
                {
                    return 1;
                }

                if (secondStatus == LookupValueRowExtended.ApprovedValueStatus)
                {
                    return -1;
                }

                // Reached only when neither status is Approved and they differ; For review on the
                // left ranks higher than what remains. Compare('F', 'R') is 1 and Compare('R',
                // 'F') is -1, written here with placeholder letters for the For-review and
                // Rejected constants.
                if (firstStatus == LookupValueRowExtended.ForReviewValueStatus)
                {
                    return 1;
                }

                return -1;
            }
        }
    }
}
