/*
 * Base dialog for linking a column to a lookup, with derived forms supplying the actual controls
 * and actions by overriding the virtual members. SetParameters(int, ...) loads the column and its
 * parent table or report, fills the read-only database, table, column and lookup fields, and then
 * decides which tooltip the "with current values" check edit shows: a licence message, a
 * disabled-profiling message, a not-supported message or a classification message. Pressing the
 * action button runs PerformActionAsync, which validates, calls one of the two action methods
 * depending on the check edit, reports the result and closes the dialog with OK when it returns
 * true. The control properties return null by default, and SetParameters and PerformActionAsync
 * use several of them without null checks, so a derived form must override those before calling
 * them.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraSplashScreen;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Brivitro.App.LoginFormTools.Tools.Enums.ActionResultEnum;
using Brivitro.CustomControls;
using Brivitro.Shared.Enums;
using Brivitro.DataSources.Common.Enums;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.DataProfiling.Enums;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.App.DataProfiling.Models;
using System.Collections.Generic;
using Brivitro.Model.Data.Classificator;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Helpers.CustomConnectors;
using Brivitro.Helpers.Extensions;
using System.Diagnostics.CodeAnalysis;
using DevExpress.Utils;

namespace Brivitro.App.Forms.Lookups
{
    public class ColumnLookupLinkingBaseForm : BaseXtraForm
    {
        /// <summary>
        /// Used only by BlockWhenDisabledByClassification to read the stored profiling data of the
        /// column.
        /// </summary>
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;

        /// <summary>
        /// Created here but never used in this class; it is left for derived forms to attach
        /// validation errors to.
        /// </summary>
        protected readonly DXErrorProvider errorProvider;

        /// <summary>
        /// True only while the private SetParameters runs, which includes the SetButtonsEnability
        /// override and the check edit setup, so derived code can tell that state apart from user
        /// edits.
        /// </summary>
        protected bool isInitializing;
        protected SharedDatabaseTypeEnum.DatabaseType? databaseType;

        protected int columnId;
        protected int columnDatabaseId;
        protected string columnNameFormatted;
        protected TableSimpleData table;
        /// <summary>
        /// Appended to FailMessage when an action ends OperationCompletedNotSuccessfully, and reset
        /// to null after that message or a cancel message is shown.
        /// </summary>
        protected string additionalErrorInfo;

        protected const string COLUMN_NOT_SUPPORTED_TEXT = "This column is not supported.";
        protected const string DATAPROFILING_DISABLED_TEXT = "To add values, enable Data Profiling in the Settings.";

        protected const int DISABLED_FUNCTIONALITY_TOOLTIP_MAX_WIDTH = 290;
        /// <summary>
        /// Filled from the classification check just before
        /// BlockWithCurrentValuesCheckEditBlockedByClassification shows it.
        /// </summary>
        protected string disabledByClassificationTooltip = String.Empty;

        public ColumnLookupLinkingBaseForm(IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
        {
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
            errorProvider = new DXErrorProvider();
        }

        /// <summary>
        /// Each control property returns null here; derived forms return their own controls, and
        /// the null default makes the optional ones (such as LookupTextEdit and the buttons)
        /// skipped.
        /// </summary>
        protected virtual SplashScreenManager SplashScreenManager { get => null; }

        protected virtual SimpleButton ActionButton { get => null; }
        protected virtual SimpleButton CancelButton { get => null; }

        protected virtual CheckEdit WithCurrentValuesCheckEdit { get => null; }
        protected virtual TextEdit TableTextEdit { get => null; }
        protected virtual TextEdit ColumnTextEdit { get => null; }
        protected virtual TextEdit DatabaseTextEdit { get => null; }
        protected virtual TextEdit LookupTextEdit { get => null; }

        protected virtual void SetButtonsEnability()
        {

        }

        /// <summary>
        /// Returning false stops PerformActionAsync before any action runs and keeps the dialog
        /// open.
        /// </summary>
        protected virtual bool ValidateEnteredData()
        {
            return true;
        }

        /// <summary>
        /// Chosen by PerformActionAsync when WithCurrentValuesCheckEdit is checked; derived forms
        /// override it to do the linking work.
        /// </summary>
        protected virtual Task<ActionResult> PerformActionWithCurrentValuesAsync()
        {
            return new Task<ActionResult>(() => ActionResult.OperationCompletedSuccessfully);
        }

        /// <summary>
        /// Chosen by PerformActionAsync when WithCurrentValuesCheckEdit is unchecked.
        /// </summary>
        protected virtual Task<ActionResult> PerformActionWithNoValuesAsync()
        {
            return new Task<ActionResult>(() => ActionResult.OperationCompletedSuccessfully);
        }

        /// <summary>
        /// Replaces every tooltip item with the not-supported text; the null-conditional chain
        /// makes it a no-op when the control or its SuperTip is missing.
        /// </summary>
        protected virtual void BlockWithCurrentValuesCheckEdit()
        {
            WithCurrentValuesCheckEdit?.SuperTip?.Items?.Clear();
            WithCurrentValuesCheckEdit?.SuperTip?.Items?.Add(COLUMN_NOT_SUPPORTED_TEXT);
        }

        protected virtual void BlockWithCurrentValuesCheckEditDataProfilingDisabled()
        {
            WithCurrentValuesCheckEdit?.SuperTip?.Items?.Clear();
            WithCurrentValuesCheckEdit?.SuperTip?.Items?.Add(DATAPROFILING_DISABLED_TEXT);
        }

        /// <summary>
        /// Unlike the two methods above, this one also widens the tooltip, since the licence
        /// message comes from the licensing helper.
        /// </summary>
        protected virtual void BlockWithCurrentValuesCheckEditDataProfilingDisabledFunctionality()
        {
            if (WithCurrentValuesCheckEdit?.SuperTip == null)
            {
                return;
            }

            WithCurrentValuesCheckEdit.SuperTip.Items.Clear();
            WithCurrentValuesCheckEdit.SuperTip.MaxWidth = DISABLED_FUNCTIONALITY_TOOLTIP_MAX_WIDTH;
            WithCurrentValuesCheckEdit.SuperTip.Items.Add(
                Licences.Functionalities.GetUnavailableActionMessage(LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.DataProfiling)
            );
        }

        protected virtual void BlockWithCurrentValuesCheckEditBlockedByClassification()
        {
            if (WithCurrentValuesCheckEdit?.SuperTip == null)
            {
                return;
            }

            WithCurrentValuesCheckEdit.SuperTip.Items.Clear();
            WithCurrentValuesCheckEdit.SuperTip.MaxWidth = DISABLED_FUNCTIONALITY_TOOLTIP_MAX_WIDTH;
            WithCurrentValuesCheckEdit.SuperTip.Items.Add(disabledByClassificationTooltip);
        }

        /// <summary>
        /// Handlers are wired when the form loads, after derived forms can return their controls.
        /// The cancel button closes without setting DialogResult, unlike the action button.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (CancelButton != null)
            {
                CancelButton.Click += (s, a) => Close();
            }

            if (ActionButton != null)
            {
                ActionButton.Click += ActionButtonClick;
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// async void because it is an event handler; the dialog is closed with OK only when
        /// PerformActionAsync reports true, otherwise it stays open.
        /// </summary>
        private async void ActionButtonClick(object sender, EventArgs e)
        {
            if (await PerformActionAsync())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Escape closes the form and the key is still passed on to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The parent is the table when TableId is set, otherwise the report when ReportId is set,
        /// and a column with neither throws SwitchExpressionException. The parent is then cast to
        /// BaseDataObjectFromDatabaseWithCustomFields to read its database id, title, type and
        /// class.
        /// </summary>
        public void SetParameters(int columnId, IDataProfilingManagerService dataProfilingManagerService)
        {
            var columnRow = StaticData.UnitOfWork.Column.GetColumnById(columnId, BrivitroDesktop.CustomFieldsSupport);
            var parent = columnRow.TableId.HasValue 
                ? (Model.Data.Common.Objects.ExtendedBaseDataObjectWithCustomFields)StaticData.UnitOfWork.Table.GetDataById(columnRow.TableId.Value)
                : columnRow.ReportId.HasValue
                    ? StaticData.UnitOfWork.Report.GetDataById(columnRow.ReportId.Value)
                    : throw new SwitchExpressionException(columnRow);
            var columnCanBeProfiled = DataProfilingUtils.ObjectCanBeProfiled(columnRow);
            // A fresh HTML-enabled SuperTip with the default linking text is created before the
            // private SetParameters runs. That way the Block methods called from it find a
            // SuperTip to clear and refill, instead of returning early on null.
            WithCurrentValuesCheckEdit.SuperTip = new SuperToolTip()
            {
                AllowHtmlText = DefaultBoolean.True
            };
            WithCurrentValuesCheckEdit.SuperTip.Items.Add(LookupsHelper.LinkingLookupWithValuesTooltip);
            SetParameters(columnId, columnRow.FullNameFormatted, columnRow.DataTypeWithoutLength, 
                new TableSimpleData(
                    parent.Id,
                    parent.Name,
                    parent.Title,
                    parent.Schema,
                    parent.ObjectTypeEnum,
                    parent.ObjectSubtype),
                ((Model.Data.Common.Objects.BaseDataObjectFromDatabaseWithCustomFields)parent).DatabaseId,
                columnCanBeProfiled, 
                BrivitroDesktop.CustomFieldsSupport,
                dataProfilingManagerService);

            DatabaseTextEdit.Text = ((Model.Data.Common.Objects.BaseDataObjectFromDatabaseWithCustomFields)parent).DatabaseTitle;
            DatabaseTextEdit.Properties.ContextImageOptions.Alignment = ContextImageAlignment.Near;
            DatabaseTextEdit.Properties.ContextImageOptions.Image = App.Tools.IconsSupport.GetDatabaseIconByName16(
                SharedDatabaseTypeEnum.StringToType(((Model.Data.Common.Objects.BaseDataObjectFromDatabaseWithCustomFields)parent).DatabaseType),
                SharedObjectTypeEnum.StringToType(((Model.Data.Common.Objects.BaseDataObjectFromDatabaseWithCustomFields)parent).DatabaseClass));
            TableTextEdit.Text = parent.NameWithSchema;
            TableTextEdit.Properties.ContextImageOptions.Alignment = ContextImageAlignment.Near;
            TableTextEdit.Properties.ContextImageOptions.Image = App.Tools.IconsSupport.GetObjectIcon(parent.ObjectType, parent.Subtype, parent.Source);
            ColumnTextEdit.Text = columnRow.FullName;
            ColumnTextEdit.Properties.ContextImageOptions.Alignment = ContextImageAlignment.Near;
            ColumnTextEdit.Properties.ContextImageOptions.Image = App.Tools.IconsSupport.GetObjectIcon(columnRow.ObjectType, columnRow.ObjectSubtype, columnRow.Source);
            // The lookup field is optional. When present, it is prefilled with a human-friendly
            // form of the column name, cut to at most 250 characters.
            if (LookupTextEdit != null)
            {
                LookupTextEdit.Text = columnRow?.FullName?.PrepareHumanFriendlyName()?.Truncate(250);
                LookupTextEdit.Properties.ContextImageOptions.Alignment = ContextImageAlignment.Near;
                LookupTextEdit.Properties.ContextImageOptions.Image = App.Tools.IconsSupport.GetObjectIcon(SharedObjectTypeEnum.ObjectType.Lookup);
            }
        }

        /// <summary>
        /// Stores the column context in the fields used later by the classification check and the
        /// actions. It resolves the database type from the column's database id, then sets up the
        /// check edit tooltip and the button state, all inside the isInitializing window.
        /// </summary>
        private void SetParameters(int columnId, string columnNameFormatted, string dataTypeWithoutLength, TableSimpleData table,
            int columnDatabaseId, bool columnCanBeProfiled, CustomFieldsSupport customFieldsSupport, IDataProfilingManagerService dataProfilingManagerService)
        {
            isInitializing = true;

            this.columnId = columnId;
            this.table = table;
            this.columnDatabaseId = columnDatabaseId;
            this.columnNameFormatted = columnNameFormatted;
            // Reads the Type of the first database row whose id matches and converts that string
            // to the enum used by the profiling support checks below.
            this.databaseType = SharedDatabaseTypeEnum.StringToType(StaticData.UnitOfWork.Database.Query()
                                    .Where(x => x.DatabaseId == columnDatabaseId).Select(x => x.Type).FirstOrDefault());
            SetCheckEditDisabled(columnCanBeProfiled, dataTypeWithoutLength, customFieldsSupport, dataProfilingManagerService);
            SetButtonsEnability();

            isInitializing = false;
        }

        [SuppressMessage("Major Code Smell", "S1066:Mergeable \"if\" statements should be combined", Justification = "Readability")]
        private void SetCheckEditDisabled(bool columnCanBeProfiled, string dataTypeWithoutLength, CustomFieldsSupport customFieldsSupport, IDataProfilingManagerService dataProfilingManagerService)
        {
            if (!Licences.Functionalities.HasFunctionality(LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality.DataProfiling))
            {
                BlockWithCurrentValuesCheckEditDataProfilingDisabledFunctionality();
                return;
            }

            if (dataProfilingManagerService.DataProfilingIsDisabled)
            {
                BlockWithCurrentValuesCheckEditDataProfilingDisabled();
                return;
            }

            // The custom-connector flag is passed into both the database-type check and the
            // mapping to the profiling database type, so support can differ for the same
            // databaseType.
            bool isCustomConnector = CustomConnectorHelper.CheckIfUsedCustomConnectorSupportsProfilingByDatabaseId(columnDatabaseId);
            if (!columnCanBeProfiled || !ProfilingDatabaseTypeEnum.IsDatabaseTypeSupportedForDataProfiling(databaseType, isCustomConnector) ||
                DataTypeChecker.TypeIsNotSupportedForProfiling(dataTypeWithoutLength, ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(databaseType, isCustomConnector)))
            {
                BlockWithCurrentValuesCheckEdit();
                return;
            }

            BlockWhenDisabledByClassification(customFieldsSupport);
        }

        /// <summary>
        /// Returns without changing the tooltip when the table has no id, custom fields support is
        /// null, the column has no stored profiling data, or no classificator fields exist.
        /// </summary>
        private void BlockWhenDisabledByClassification(CustomFieldsSupport customFieldsSupport)
        {
            if (table?.TableId == null || customFieldsSupport == null)
            {
                return;
            }

            ColumnProfiledDataObject columnProfiledDataObject = dataProfilingService.SelectOneColumnProfilingData(columnId);
            if (columnProfiledDataObject == null)
            {
                return;
            }

            // A navigation object is built only so the classification helper can set its disabled
            // flags; its values list mode is set to All.
            ColumnNavigationObject columnNavigationObject = new ColumnNavigationObject(new TableNavigationObject(table), columnProfiledDataObject,
                    columnProfiledDataObject.ColumnId, customFieldsSupport, columnDatabaseId, dataProfilingManagerService)
            { ValuesListMode = TopAllRandomEnum.GetStringValue(TopAllRandomEnum.TopAllRandom.All) };
            List<ClassificatorCustomField> classificatorFields = ClassificationDisablingColumnsHelper.ReturnClassificatorFields();
            if (!classificatorFields.IsFieldNotEmpty())
            {
                return;
            }

            ClassificationDisablingColumnsHelper.CheckProfilingDistributionOrValuesIsDisabledInClassification(
                columnNavigationObject,
                classificatorFields
            );
            // Either flag, distribution or values, is enough to show the classification message
            // from the navigation object.
            if (columnNavigationObject.DistributionProfilingIsDisabledByClassification ||
                columnNavigationObject.ValuesProfilingIsDisabledByClassification)
            {
                disabledByClassificationTooltip = columnNavigationObject.ProfilingDisabledClassificationToolTipMessage;
                BlockWithCurrentValuesCheckEditBlockedByClassification();
            }
        }


        /// <summary>
        /// Returns true when the caller should close the dialog with OK. A cancellation exception
        /// is turned into the Cancel result, while any other exception is passed to the general
        /// handler with ErrorMessage and returns false without showing a result message.
        /// </summary>
        protected async Task<bool> PerformActionAsync()
        {
            ActionResult result;

            try
            {
                if (!ValidateEnteredData())
                {
                    return false;
                }

                // This reads the check edit directly, so a derived form must return a non-null
                // WithCurrentValuesCheckEdit.
                if (WithCurrentValuesCheckEdit.Checked)
                {
                    result = await PerformActionWithCurrentValuesAsync();
                }
                else
                {
                    result = await PerformActionWithNoValuesAsync();
                }
            }
            catch (Exception ex)
            {
                if (ex != null && !ex.IsOperationCanceled())
                {
                    App.Tools.Exceptions.GeneralExceptionHandling.Handle(ex, ErrorMessage, this);
                    return false;
                }
                else
                {
                    result = ActionResult.Cancel;
                }
            }

            // Only OperationCompletedSuccessfully and OperationCompletedWithErrors return true.
            // The latter shows no message here, and any result not listed falls through to false.
            switch (result)
            {
                case ActionResult.OperationCompletedNotSuccessfully:
                    App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(FailMessage + " " + additionalErrorInfo, FailTitle, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error, null, 1, this);
                    additionalErrorInfo = null;
                    return false;

                case ActionResult.Cancel:
                    App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(CancelMessage, "Operation canceled",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, null, 1, this);
                    additionalErrorInfo = null;
                    return false;

                case ActionResult.OperationCompletedSuccessfully:
                    App.Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(SuccessMessage, SuccessTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information, null, 1, this);
                    return true;

                case ActionResult.OperationCompletedWithErrors:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Message texts default to empty strings for derived forms to override; only CancelMessage
        /// has default wording.
        /// </summary>
        protected virtual string ErrorMessage => String.Empty;
        protected virtual string SuccessMessage => String.Empty;
        protected virtual string SuccessTitle => String.Empty;
        protected virtual string FailMessage => String.Empty;
        protected virtual string FailTitle => String.Empty;
        protected virtual string CancelMessage => "Operation canceled successfully.";
    }
}
