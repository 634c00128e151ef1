/*
 * Extends the SQL Server connector panel so that its SQL Server database acts as a Hive metastore,
 * and adds a second picker that chooses a Hive catalog and database inside it. SetParameters
 * relabels the database field and places the Hive picker, built in code on first use, beneath it
 * before the base setup runs. The Hive choice lives in the picker's EditValue and goes into
 * DatabaseRow Param3 and Param4; Param2 holds the metastore database and Param1 the connection
 * mode. The picker's button checks the required fields, rebuilds the row, validates the metastore,
 * lists the Hive databases, tests the connection and shows a grid to pick from.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes;
using static Brivitro.App.DatabasesSupport.PanelTypeEnum;
using Brivitro.App.Forms;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ConnectionResult = Brivitro.Import.Models.ConnectionResult;

namespace Brivitro.App.UserControls.ConnectorsControls
{
    public partial class HiveMetastoreSQLServerConnectorControl : SQLServerConnectorControl
    {
        protected override PanelType PanelType
        {
            get { return PanelType.HiveMetastoreSQLServer; }
        }

        /// <summary>
        /// Yields null when DatabaseRow is not a HiveDatabaseRow, so callers below assume the row
        /// was built by SetPanelNewDBRowValues.
        /// </summary>
        protected HiveDatabaseRow HiveDatabaseRow => DatabaseRow as HiveDatabaseRow;

        private HiveDatabaseInfo SelectedHiveDatabase
        {
            // Null before the picker is created or when its value is not a HiveDatabaseInfo.
            get => hiveDatabaseButtonEdit?.EditValue as HiveDatabaseInfo;
        }

        protected override void SetPanelNewDBRowValues(bool forGettingDatabasesList = false)
        {
            // The title is read from the current row before that row is replaced.
            string documentationTitle = GetDocumentationTitle();

            // When listing databases, the previous row's Param2 is kept instead of the typed
            // database; Id, filter and DBMS version are copied from the old row, which is
            // dereferenced without a null check.
            DatabaseRow = new HiveDatabaseRow(SelectedDatabaseType,
                forGettingDatabasesList ? DatabaseRow?.Param2 : ProvidedSQLServerDatabase,
                SelectedHiveDatabase?.CatalogName, SelectedHiveDatabase?.DatabaseName, documentationTitle,
                ProvidedSqlServerHost, ProvidedSQLServerLogin, ProvidedSQLServerPassword,
                Authentication.IsWindowsAuthentication(ProvidedSqlServerAuthenticationLookUpEdit),
                DatabaseRow.Id, DatabaseRow.Filter.GetRulesXml(), DatabaseRow.DbmsVersion,
                ProvidedSqlServerPort, AuthenticationType.GetTypeByIndex(
                    Authentication.GetIndex(ProvidedSqlServerAuthenticationLookUpEdit)))
            {
                Param1 = SqlServerConnectionModeEnum.TypeToString(SqlServerConnectionMode)
            };
        }

        public override void SetParameters(int? databaseId = null, bool? isCopyingConnection = false, bool isExporting = false)
        {
            DatabaseLayoutItem.Text = "Metastore database:";
            // Ensures the Hive picker exists and sits in the layout before the base setup runs.
            SetHiveDatabaseControlPosition();
            base.SetParameters(databaseId, isCopyingConnection, isExporting);
        }

        protected override void ReadPanelValues()
        {
            base.ReadPanelValues();
            // Param2 holds the metastore database, shown in the inherited SQL Server database
            // editor.
            sqlServerDatabaseButtonEdit.Text = DatabaseRow.Param2;
            // Stored names are trimmed, so a stored " sales " is shown as "sales".
            var hiveDatabase = new HiveDatabaseInfo()
                { CatalogName = DatabaseRow.Param3?.Trim(), DatabaseName = DatabaseRow.Param4?.Trim() };
            hiveDatabaseButtonEdit.EditValue = hiveDatabase;
        }

        private void SetHiveDatabaseControlPosition()
        {
            // The picker is built once; later calls reuse the same editor and layout item.
            if (hiveDatabaseLayoutControlItem == null)
            {
                SetHiveDatabaseButtonEdit();
            }

            hiveDatabaseLayoutControlItem.Visibility = LayoutVisibility.Always;
            // Removing before adding keeps a single copy in the layout when SetParameters runs
            // repeatedly; with no database type selected, the item stays out of the layout.
            LayoutControl.Root.Remove(hiveDatabaseLayoutControlItem);
            if (!this.SelectedDatabaseType.HasValue)
            {
                return;
            }

            LayoutControl.Root.AddItem(hiveDatabaseLayoutControlItem, DatabaseLayoutItem, InsertType.Bottom);
        }

        private void SetHiveDatabaseButtonEdit()
        {
            this.hiveDatabaseButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.hiveDatabaseButtonEdit.Margin = new System.Windows.Forms.Padding(4);
            this.hiveDatabaseButtonEdit.Name = "hiveDatabaseButtonEdit";
            this.hiveDatabaseButtonEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.hiveDatabaseButtonEdit.Size = new System.Drawing.Size(309, 22);
            this.hiveDatabaseButtonEdit.ButtonClick += this.hiveDatabaseButtonEdit_ButtonClick;
            this.hiveDatabaseButtonEdit.EditValueChanged += this.hiveDatabaseButtonEdit_EditValueChanged;
            // Sizes and text metrics are copied from the SQL Server database item so both rows
            // line up.
            this.hiveDatabaseLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem()
            {
                Control = this.hiveDatabaseButtonEdit,
                CustomizationFormText = "Database:",
                MaxSize = this.sqlServerDatabaseLayoutControlItem.MaxSize,
                MinSize = this.sqlServerDatabaseLayoutControlItem.MinSize,
                Name = "hiveDatabaseLayoutControlItem",
                Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0),
                Size = this.sqlServerDatabaseLayoutControlItem.Size,
                SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom,
                Text = "Database:",
                TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize,
                TextSize = this.sqlServerDatabaseLayoutControlItem.TextSize,
                TextToControlDistance = this.sqlServerDatabaseLayoutControlItem.TextToControlDistance,
            };
        }

        private void hiveDatabaseButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            DevExpress.XtraEditors.ButtonEdit control = sender as DevExpress.XtraEditors.ButtonEdit;

            // The third flag is testForGettingPerspectiveList, which makes
            // ValidatePanelRequiredFields skip the Hive field, since that field is what is being
            // chosen here.
            bool validRequiredFields = ValidateRequiredFields(false, false, true);
            if (!validRequiredFields)
            {
                GeneralMessageBoxesHandling.Show("Required fields are not filled in.", "Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, null, 1,
                    this.FindForm());
                return;
            }

            CommonFunctionsDatabase.SetWaitFormVisibility(this.SplashScreenManager, true);

            // Rebuilds DatabaseRow from the current inputs so the metastore check and the listing
            // use the latest host, credentials and database.
            SetNewDBRowValues(false);

            var isDatabaseValid = HiveDatabaseRow.ValidateHiveDatabase(this.addDBErrorProvider,
                sqlServerDatabaseButtonEdit, this.SplashScreenManager, this.FindForm());
            if (!isDatabaseValid)
            {
                // An invalid metastore clears the selection both in the editor and in the row.
                control.EditValue = null;
                HiveDatabaseRow.Param3 = null;
                HiveDatabaseRow.Param4 = null;
                return;
            }
            
            List<HiveDatabaseInfo> databases = HiveDatabaseRow.GetHiveDatabases(this.SplashScreenManager, this.FindForm());

            CommonFunctionsDatabase.SetWaitFormVisibility(this.SplashScreenManager, false);

            // A null list ends the click with no selection and no message.
            if (databases == null)
            {
                return;
            }
            
            try
            {
                ConnectionResult result = DatabaseRow.TryConnection(ExceptionHandler, true);

                if (result.Exception != null)
                {
                    // Rethrowing sends connection failures through the same error handling as
                    // other exceptions.
                    throw result.Exception;
                }

                control.EditValue = GridForm.ShowForValue(databases, "Databases list", this);
            }
            catch (Exception ex)
            {
                DatabaseSupportFactory.GetDatabaseSupport(DatabaseRow.Type, false).ProcessException(ex,
                    DatabaseRow.Name, DatabaseRow.ServiceName, this.FindForm());
                GeneralMessageBoxesHandling.Show(ex.Message, "Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, null, 1,
                    this.FindForm());
            }
            finally
            {
                // The row is left without a Hive selection whatever the outcome; the choice
                // survives only in the editor's EditValue and is copied back into the row by the
                // next SetPanelNewDBRowValues.
                HiveDatabaseRow.Param3 = null;
                HiveDatabaseRow.Param4 = null;
            }
        }

        protected override string GetPanelDocumentationTitle()
        {
            // For catalog "hive" and database "sales" this gives "hive.sales@HiveMetastore"; with
            // nothing selected it gives ".@HiveMetastore".
            return $"{SelectedHiveDatabase?.CatalogName}.{SelectedHiveDatabase?.DatabaseName}@HiveMetastore";
        }

        private void hiveDatabaseButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            // An empty value is accepted here, so clearing the field does not raise an error while
            // the user edits.
            ValidateHiveDatabase(true);
        }

        private bool ValidateHiveDatabase(bool acceptEmptyValue = false)
        {
            return Tools.Pannels.ValidateFields.ValidateEdit(hiveDatabaseButtonEdit, this.addDBErrorProvider,
                "database", acceptEmptyValue);
        }

        protected override bool ValidatePanelRequiredFields(bool testForGettingDatabasesList,
            bool testForGettingWarehousesList = false, bool testForGettingPerspectiveList = false)
        {
            var result = base.ValidatePanelRequiredFields(testForGettingDatabasesList, testForGettingWarehousesList,
                testForGettingPerspectiveList);
            // The Hive database is required only for a full validation, not when fields are
            // checked for listing databases or perspectives.
            if (!testForGettingPerspectiveList && !testForGettingDatabasesList)
            {
                result &= ValidateHiveDatabase();
            }

            return result;
        }

        protected override void ClearDatabaseData()
        {
            // Only the metastore database is cleared; the Hive selection in the picker is left
            // unchanged.
            this.DatabaseRow.Param2 = String.Empty;
        }
    }
}
