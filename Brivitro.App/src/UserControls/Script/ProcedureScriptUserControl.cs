/*
 * Shows a procedure's definition as syntax-coloured SQL in a rich edit control and lets the user
 * parse that script into data lineage. The owning procedure control is set through Init and must
 * be in place before RefreshDefinition or ParseScript run, because saving, the splash screen,
 * lineage refresh and storing parsed lineage are all passed on to it. RefreshDefinition caches the
 * displayed procedure row and decides whether the parse button is offered. ParseScript later reads
 * that cached row, loads lineage data, generates data flows and hands them on for synchronising
 * and display.
 */
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.General.DataLineage;
using Brivitro.App.Databases;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Licences;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.Interfaces;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.CustomMessageBox;
using Brivitro.DataProcessing.Classes;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.App.UserControls.Script
{
    public class ProcedureScriptUserControl : ScriptUserControl, IWebShareableTabControl, IControlWithParsableScript
    {
        /// <summary>
        /// Shown beside the parse button when neither the caller nor the procedure row yields a
        /// known SQL dialect.
        /// </summary>
        private const string SQL_DIALECT_SELECT_INFO = "Please select database SQL dialect on the source database (that contains this object) or data source selected on Settings tab";

        public string TabNameInWeb => "definition";
        /// <summary>
        /// Is false when no parent was set or the parent has no edit state, thanks to the
        /// null-conditional chain.
        /// </summary>
        public bool IsEdited => this.parentControl?.Edit?.IsEdited == true;

        /// <summary>
        /// Set by RefreshDefinition; ParseScript does nothing while it is still null.
        /// </summary>
        private ProcedureObject procedureRow = null;
        private ProcedureUserControl parentControl;

        public void Init(ProcedureUserControl parentControl)
        {
            this.parentControl = parentControl;
        }
        public void RefreshDefinition(ProcedureObject procedureRow
            , SharedDatabaseTypeEnum.DatabaseType? databaseType
            , UserTypeEnum.UserType? source
            , SharedObjectTypeEnum.ObjectType objectType
            , SharedObjectSubtypeEnum.ObjectSubtype subType
            , SqlLanguage? sqlDialect
            , Func<ProcedureObject, string> getCassandraDefinition)
        {
            // The definition is normalised to a string so that a missing or empty definition falls
            // into the placeholder branch.
            string definition = PrepareValue.ToString(procedureRow.Definition);

            if (string.IsNullOrEmpty(definition))
            {
                // The placeholder depends on who created the object and on its subtype, as chosen
                // in GetEmptyScriptMessage.
                RichEditUserControl.Text = ScriptHelpers.GetEmptyScriptMessage(databaseType, source, objectType, subType);
                RichEditUserControl.SetOriginalHtmlText();
            }
            else
            {
                // For Cassandra and ScyllaDB the shown text comes from the supplied callback,
                // while the stored definition still decides whether anything is shown at all.
                if (databaseType == SharedDatabaseTypeEnum.DatabaseType.Cassandra || databaseType == SharedDatabaseTypeEnum.DatabaseType.SCYLLA
                    )
                {
                    var text = getCassandraDefinition(procedureRow);
                    ScriptHelpers.ColorizeSyntax(RichEditUserControl, text, "SQL");
                }
                else
                {
                    ScriptHelpers.ColorizeSyntax(RichEditUserControl, definition, "SQL");
                }
            }

            // Cached after rendering so a later ParseScript works on the row that is currently
            // displayed.
            this.procedureRow = procedureRow;
            SetLineageParsingVisibility(procedureRow, objectType, sqlDialect);

            RichEditUserControl.RefreshSkin();
        }

        public void SetLineageParsingVisibility(ProcedureObject tableObject, SharedObjectTypeEnum.ObjectType objectType, SqlLanguage? sqlDialect)
        {
            // A dialect passed in by the caller wins; only a missing or Unknown one is worked out
            // from the row itself.
            if (sqlDialect is null || sqlDialect is SqlLanguage.Unknown)
                sqlDialect = DataFlowHelper.GetSqlLanguage(tableObject);
            SetLineageParsingVisibility(objectType, sqlDialect);
        }

        public void SetLineageParsingVisibility(ProcedureObject tableRow, SharedObjectTypeEnum.ObjectType objectType)
        {
            var sqlDialect = DataFlowHelper.GetSqlLanguage(tableRow);
            SetLineageParsingVisibility(objectType, sqlDialect);
        }

        /// <summary>
        /// Both flags fold in the SQL lineage licence check, while the message depends only on the
        /// dialect. Example: a licensed object type that can parse, with dialect Unknown, gives
        /// supports true, exists false and the select-dialect message.
        /// </summary>
        private void SetLineageParsingVisibility(SharedObjectTypeEnum.ObjectType objectType, SqlLanguage? sqlDialect)
        {
            bool hasLicenseFunctionality = Licences.Functionalities.HasFunctionality(FunctionalityEnum.Functionality.SqlLineage);
            bool objectTypeSupportsParsing = (ObjectTypeHelper.GetSupport(objectType)?.CanParseScript == true) && hasLicenseFunctionality;

            bool sqlDialectExists = sqlDialect.HasValue && sqlDialect is not SqlLanguage.Unknown && hasLicenseFunctionality;
            var noDialectMessage = sqlDialect is null || sqlDialect is SqlLanguage.Unknown ? SQL_DIALECT_SELECT_INFO : null;

            SetParseScriptButtonVisibility(objectTypeSupportsParsing, sqlDialectExists, noDialectMessage);
        }

        /// <summary>
        /// Guards run in order: a row must be loaded, the licence must allow lineage, and a true
        /// result from CheckUnsavedChanges stops the parse.
        /// </summary>
        protected override void ParseScript()
        {
            if (procedureRow == null)
                return;

            if (!Licences.Functionalities.HasFunctionality(FunctionalityEnum.Functionality.SqlLineage))
                return;

            if (DataFlowHelper.CheckUnsavedChanges(this))
                return;

            try
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(this.GetSplashScreenManager(), true);
                // The parent's lineage view is refreshed before the lineage data is loaded from
                // the cached row.
                this.parentControl.RefreshDataLineage(false, false, true);
                DataFlowHelper.DbDataForLineage dbDataForLineage = DataFlowHelper.LoadDataForLineage(procedureRow);
                // The loaded main row takes the procedure's linked source id before the source
                // data is chosen.
                dbDataForLineage.MainObjectRow.LinkedSourceId = procedureRow.LinkedSourceId;
                var sourceData = DataFlowHelper.GetSourceData(dbDataForLineage, this);
                // The user can cancel here; the finally block still hides the wait form.
                if (sourceData.Cancelled)
                    return;

                var dataFlowGenerator = new DataFlowGenerator("SQL Process", dbDataForLineage, sourceData);

                DataFlowGenerationResult dataFlowResult;
                List<DataProcessRow> dataLineageProcesses;
                try
                {
                    // Only the main object row is parsed, and a failure here is reported as a
                    // parse error instead of reaching the general handler below.
                    dataFlowResult = dataFlowGenerator.Generate([dbDataForLineage.MainObjectRow], sourceData.SqlDialect.Value);
                    dataLineageProcesses = dataFlowResult.GetAllProcesses();
                }
                catch
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(this.GetSplashScreenManager(), false);
                    CustomMessageBoxForm.Show("Unable to parse script", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Synchronising and showing are handed to the helper together with the generator's
                // lineage cache; errors from it reach the general handler.
                DataFlowHelper.SynchronizeAndShow(dbDataForLineage, sourceData, dataFlowResult, dataLineageProcesses, dataFlowGenerator.DataLineageCache, this);
            }
            catch (Exception ex)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(this.parentControl.GetSplashScreenManager(), false);
                GeneralExceptionHandling.Handle(ex, "Unable to synchronize data lineage", FindForm());
            }
            finally
            {
                // Hides the wait form on every exit, early returns included.
                CommonFunctionsDatabase.SetWaitFormVisibility(this.parentControl.GetSplashScreenManager(), false);
            }
        }

        /// <summary>
        /// Forwards the sync result to the parent control.
        /// </summary>
        public void SetParsedLineage(DataLineageSyncResult parsedLineage, List<IStatement> data)
        {
            this.parentControl.SetParsedLineage(parsedLineage);
        }

        public bool Save()
        {
            return this.parentControl.Save();
        }

        public SplashScreenManager GetSplashScreenManager()
        {
            return this.parentControl.GetSplashScreenManager();
        }

        /// <summary>
        /// Explicit interface implementation that routes to Control.FindForm.
        /// </summary>
        Form IControlWithParsableScript.FindForm()
        {
            return base.FindForm();
        }
    }
}
