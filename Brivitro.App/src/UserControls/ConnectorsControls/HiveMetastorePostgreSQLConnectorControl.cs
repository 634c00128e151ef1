/*
 * Lets a user connect to a Hive metastore kept in PostgreSQL and pick a Hive catalog and database
 * from it, on top of the inherited PostgreSQL connection fields. SetParameters builds an extra
 * "Database:" editor in code and places it under the metastore database field. That editor holds a
 * HiveDatabaseInfo rather than typed text. Picking a database runs a chain of steps: check the
 * required fields, rebuild a HiveDatabaseRow, validate it, read the Hive databases from the
 * metastore, test the connection, then show a grid for the choice. The row keeps the metastore
 * database name in Param2 and the catalog and database names in Param3 and Param4.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes;
using Brivitro.App.Forms;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.Tools.Pannels;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.ConnectorsControls
{
    public class HiveMetastorePostgreSQLConnectorControl : PostgreSQLConnectorControl
    {
        /// <summary>
        /// Created by SetHiveDatabaseButtonEdit rather than the designer, so it stays null until
        /// SetParameters has run.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit hiveDatabaseButtonEdit;

        private DevExpress.XtraLayout.LayoutControlItem hiveDatabaseLayoutControlItem;

        protected override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.HiveMetastorePostgreSQL;

        /// <summary>
        /// Null whenever DatabaseRow is not a HiveDatabaseRow; after SetPanelNewDBRowValues runs,
        /// it is always non-null.
        /// </summary>
        protected Classes.Synchronize.HiveDatabaseRow HiveDatabaseRow => DatabaseRow as Classes.Synchronize.HiveDatabaseRow;

        public HiveMetastorePostgreSQLConnectorControl()
        {
        }

        /// <summary>
        /// Yields null if the editor has not been created yet or holds no HiveDatabaseInfo; callers
        /// then pass null catalog and database names.
        /// </summary>
        HiveDatabaseInfo SelectedHiveDatabase => ((DevExpress.XtraEditors.BaseEdit)hiveDatabaseButtonEdit)?.EditValue as HiveDatabaseInfo;

        protected override void SetPanelNewDBRowValues(bool forGettingDatabasesList = false)
        {
            // Read before DatabaseRow is replaced below.
            string param2 = GetDocumentationTitle();

            // When building for the database list, the metastore name is carried over from the
            // previous row's Param2 instead of the text box. Id, filter rules and DBMS version are
            // also read from the previous row, so DatabaseRow must already be set before this
            // call.
            DatabaseRow = new Classes.Synchronize.HiveDatabaseRow(SelectedDatabaseType,
                                                                forGettingDatabasesList ? DatabaseRow?.Param2 : postgreSqlDatabaseButtonEdit.Text,
                                                                SelectedHiveDatabase?.CatalogName,
                                                                SelectedHiveDatabase?.DatabaseName,
                                                                param2,
                                                                ProvidedPostgreSqlHost,
                                                                postgreSqlLoginTextEdit.Text,
                                                                postgreSqlPasswordTextEdit.Text,
                                                                ProvidedPostgresPort,
                                                                DatabaseRow.Id,
                                                                DatabaseRow.Filter.GetRulesXml(),
                                                                DatabaseRow.DbmsVersion,
                                                                postgreSqlSSLModeLookUpEdit.EditValue.ToString());
        }

        public override void SetParameters(int? databaseId = null, bool? isCopyingConnection = false, bool isExporting = false)
        {
            // The Hive editor is created before the base call because ReadPanelValues assigns to
            // it and would hit a null editor otherwise.
            postgreSqlDatabaseLayoutControlItem.Text = "Metastore database:";
            SetHiveDatabaseControlPosition();

            base.SetParameters(databaseId, isCopyingConnection, isExporting);
        }

        protected override void ReadPanelValues()
        {
            base.ReadPanelValues();

            // Restores the metastore database name and rebuilds the selection from Param3 and
            // Param4 with whitespace trimmed, e.g. " hive " and "sales" become catalog "hive" and
            // database "sales".
            postgreSqlDatabaseButtonEdit.Text = DatabaseRow.Param2;
            HiveDatabaseInfo hiveDatabase = new HiveDatabaseInfo
            {
                CatalogName = DatabaseRow.Param3?.Trim(),
                DatabaseName = DatabaseRow.Param4?.Trim()
            };
            // Assigning EditValue raises EditValueChanged, which revalidates the field.
            hiveDatabaseButtonEdit.EditValue = hiveDatabase;
        }

        private void SetHiveDatabaseControlPosition()
        {
            // Builds the editor only once; later calls reuse it.
            if (hiveDatabaseLayoutControlItem == null)
                SetHiveDatabaseButtonEdit();

            hiveDatabaseLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            // Removing before re-adding keeps repeated SetParameters calls from inserting the item
            // twice; with no database type selected, the item stays out of the layout.
            postgresLayoutControl.Root.Remove(hiveDatabaseLayoutControlItem);
            if (SelectedDatabaseType == null)
                return;

            postgresLayoutControl.Root.AddItem(hiveDatabaseLayoutControlItem, postgreSqlDatabaseLayoutControlItem, DevExpress.XtraLayout.Utils.InsertType.Bottom);
        }

        private void SetHiveDatabaseButtonEdit()
        {
            this.hiveDatabaseButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.hiveDatabaseButtonEdit.Margin = new System.Windows.Forms.Padding(4);
            this.hiveDatabaseButtonEdit.Name = "hiveDatabaseButtonEdit";
            this.hiveDatabaseButtonEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.hiveDatabaseButtonEdit.Size = new System.Drawing.Size(309, 22);
            this.hiveDatabaseButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.hiveDatabaseButtonEdit_ButtonClick);
            this.hiveDatabaseButtonEdit.EditValueChanged += new System.EventHandler(this.hiveDatabaseButtonEdit_EditValueChanged);

            // Copies sizes and text metrics from the metastore database item so the two rows line
            // up.
            this.hiveDatabaseLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem
            {
                Control = this.hiveDatabaseButtonEdit,
                CustomizationFormText = "Database:",
                MaxSize = postgreSqlDatabaseLayoutControlItem.MaxSize,
                MinSize = postgreSqlDatabaseLayoutControlItem.MinSize,
                Name = "hiveDatabaseLayoutControlItem",
                Padding = new DevExpress.XtraLayout.Utils.Padding(0),
                Size = postgreSqlDatabaseLayoutControlItem.Size,
                SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom,
                Text = "Database:",
                TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize,
                TextSize = postgreSqlDatabaseLayoutControlItem.TextSize,
                TextToControlDistance = postgreSqlDatabaseLayoutControlItem.TextToControlDistance
            };
        }

        private void hiveDatabaseButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var edit = (sender as DevExpress.XtraEditors.ButtonEdit);
            // The third flag marks a list request, which makes ValidatePanelRequiredFields skip
            // the Hive database check, since that is the value being chosen.
            if (!ValidateRequiredFields(false, false, true))
            {
                GeneralMessageBoxesHandling.Show("Required fields are not filled in.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, null, 1, this.FindForm());
                return;
            }

            CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager);

            SetNewDBRowValues(false);

            // On failure, both the selection and the row's catalog and database names are cleared.
            if (!HiveDatabaseRow.ValidateHiveDatabase(addDBErrorProvider, postgreSqlDatabaseButtonEdit, SplashScreenManager, this.FindForm()))
            {
                edit.EditValue = null;
                HiveDatabaseRow.Param3 = null;
                HiveDatabaseRow.Param4 = null;
                return;
            }

            List<HiveDatabaseInfo> hiveDatabases = HiveDatabaseRow.GetHiveDatabases(SplashScreenManager, this.FindForm());

            CommonFunctionsDatabase.SetWaitFormVisibility(SplashScreenManager, false);

            // A null list ends the pick without showing the grid; the wait form has already been
            // hidden.
            if (hiveDatabases == null)
                return;

            try
            {
                // A connection error is rethrown so the catch below reports it the same way as a
                // failure while showing the grid.
                ConnectionResult connectionResult = DatabaseRow.TryConnection(ExceptionHandler, true);
                if (connectionResult.Exception != null)
                    throw connectionResult.Exception;

                // The chosen row becomes EditValue, which triggers validation through
                // EditValueChanged.
                edit.EditValue = GridForm.ShowForValue(hiveDatabases, "Databases list", this);
            }
            catch (System.Exception ex)
            {
                DatabaseSupportFactory.GetDatabaseSupport(DatabaseRow.Type, false).ProcessException(ex, DatabaseRow.Name, DatabaseRow.ServiceName, this.FindForm());
                GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK,
                                                         MessageBoxIcon.Error, null, 1, this.FindForm());
            }
            finally
            {
                // Reached on every outcome once the try starts, so the row never keeps a catalog
                // or database after picking; the selection lives only in the editor.
                HiveDatabaseRow.Param3 = null;
                HiveDatabaseRow.Param4 = null;
            }
        }

        protected override string GetPanelDocumentationTitle()
        {
            // Catalog "hive" and database "sales" give "hive.sales@HiveMetastore"; with no
            // selection, the nulls concatenate as empty, giving ".@HiveMetastore".
            return SelectedHiveDatabase?.CatalogName + "." + SelectedHiveDatabase?.DatabaseName + "@HiveMetastore";
        }

        private void hiveDatabaseButtonEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // An empty value is accepted here so that clearing the field does not flag an error
            // right away.
            ValidateHiveDatabase(true);
        }

        private bool ValidateHiveDatabase(bool acceptEmptyValue = false)
        {
            // The default of false is what the required-fields check uses, so an empty selection
            // fails there.
            return ValidateFields.ValidateEdit(hiveDatabaseButtonEdit, addDBErrorProvider, "database", acceptEmptyValue);
        }

        protected override bool ValidatePanelRequiredFields(bool testForGettingDatabasesList, bool testForGettingWarehousesList = false,
                                                            bool testForGettingPerspectiveList = false)
        {
            var result = base.ValidatePanelRequiredFields(testForGettingDatabasesList, testForGettingWarehousesList, testForGettingPerspectiveList);
            // The Hive database is required only for full validation, not when listing databases
            // or perspectives.
            if (!testForGettingPerspectiveList && !testForGettingDatabasesList)
                result &= ValidateHiveDatabase();
            return result;
        }

        protected override void ClearDatabaseData()
        {
            // Only the metastore database name is cleared; Param3 and Param4 are left as they are.
            DatabaseRow.Param2 = string.Empty;
        }
    }
}
