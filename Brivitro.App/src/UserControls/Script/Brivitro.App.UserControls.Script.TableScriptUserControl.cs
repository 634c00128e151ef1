/*
 * Shows a table's script in a rich-text editor and lets the user parse that script into data
 * lineage. RefreshDefinition fills the editor and caches the table row. It also decides whether
 * the parse button is usable, using the SQL dialect it is given or one derived from the row.
 * ParseScript later reads the cached row, runs the lineage generator on it and passes the result
 * on for synchronization. Save, the splash-screen manager and parsed-lineage results are forwarded
 * to the parent table control, so Init must run before any of these is used.
 */
using System;
using System.Collections.Generic;
using Brivitro.App.Data.General.DataLineage;
using Brivitro.App.Licences;
using Brivitro.App.Onboarding;
using Brivitro.App.Tools.Search;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.Shared.Enums;
using Parsers.Domain;
using DevExpress.Utils;
using Brivitro.App.Helpers.Controls;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.App.UserControls.Interfaces;
using Brivitro.CustomMessageBox;
using Brivitro.App.Tools.Exceptions;
using Brivitro.LicenseShared.Licenses.Enums;
using DevExpress.Utils.Extensions;
using DevExpress.XtraSplashScreen;
using System.Windows.Forms;
using System.Drawing;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Tables.Tables;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.UserTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectSubtypeEnum;

namespace Brivitro.App.UserControls.Script;

public class TableScriptUserControl : ScriptUserControl, IWebShareableTabControl, IControlWithParsableScript
{
    public string TabNameInWeb => "script";
    /// <summary>
    /// False when there is no parent or the parent has no Edit object; true only when that object
    /// reports unsaved edits.
    /// </summary>
    public bool IsEdited => parentControl?.Edit?.IsEdited == true;

    public TableScriptUserControl()
    {
        // Onboarding is deferred until the first paint, when the parse button has a real position
        // on screen.
        AfterFirstPaint += (s, e) => ShowOnboarding();
    }
        
    const string SQL_DIALECT_SELECT_INFO = "Please select database SQL dialect on the source database (that contains this object) or data source selected on Settings tab";
    private TableObject tableRow;
    private TableUserControl parentControl;

    /// <summary>
    /// ParseScript and every interface member dereference parentControl without a null check, so
    /// this must be called first.
    /// </summary>
    public void Init(TableUserControl parentControl)
    {
        this.parentControl = parentControl;
    }

    public void RefreshDefinition(TableObject tableRow, DatabaseType? databaseType, UserType? source, ObjectType objectType, ObjectSubtype subType, SqlLanguage? sqlDialect, Func<TableObject, string> getCassandraDefinition)
    {
        // This enables the button from the licence alone; SetLineageParsingVisibility below then
        // applies the object-type and dialect checks.
        ParseScriptButton.Enabled = Functionalities.HasFunctionality(FunctionalityEnum.Functionality.LineageReader);
            
        // For Solr and CosmosDB the text comes from the supplied callback rather than the row's
        // Definition, and is always colorized as SQL.
        if (databaseType == DatabaseType.Solr || databaseType == DatabaseType.CosmosDB)
        {
            string cassandraDefinition = getCassandraDefinition(tableRow);
            ScriptHelpers.ColorizeSyntax(RichEditUserControl, cassandraDefinition, "SQL");
        }
        else
        {
            string scriptDefinition = tableRow.Definition;
            if (string.IsNullOrEmpty(scriptDefinition))
            {
                // A null or empty definition gets a placeholder message chosen from the database
                // type, source, object type and subtype.
                RichEditUserControl.Text = ScriptHelpers.GetEmptyScriptMessage(databaseType, source, objectType, subType);
            }
            else
            {
                ScriptHelpers.ColorizeSyntax(RichEditUserControl, scriptDefinition, tableRow.Language);
            }
        }

        // ParseScript relies on this cached row; without it ParseScript returns at once.
        SetTableRow(tableRow);
        SetLineageParsingVisibility(tableRow, objectType, sqlDialect);
        RichEditUserControl.RefreshSkin();
    }

    public void RefreshScriptText(TableObject tableRow)
    {
        // A row without a definition leaves both the editor text and the cached row unchanged.
        if (string.IsNullOrEmpty(tableRow.Definition))
        {
            return;
        }
        SetTableRow(tableRow);
        RichEditUserControl.Text = tableRow.Definition;
        // No language is passed here, unlike RefreshDefinition, which passes tableRow.Language.
        ScriptHelpers.ColorizeSyntax(RichEditUserControl, RichEditUserControl.Text);
        RichEditUserControl.RefreshSkin();
    }

    private void SetTableRow(TableObject tableRow)
    {
        this.tableRow = tableRow;
    }

    public void SetLineageParsingVisibility(TableObject tableObject, ObjectType objectType, SqlLanguage? sqlDialect)
    {
        // A missing or Unknown dialect falls back to one derived from the table object itself.
        if (sqlDialect == null || sqlDialect == SqlLanguage.Unknown)
        {
            sqlDialect = DataFlowHelper.GetSqlLanguage(tableObject);
        }
        SetLineageParsingVisibility(objectType, sqlDialect);
    }

    public void SetLineageParsingVisibility(TableRow tableRow, ObjectType objectType)
    {
        SqlLanguage? sqlDialect = DataFlowHelper.GetSqlLanguage(tableRow);
        SetLineageParsingVisibility(objectType, sqlDialect);
    }

    private void SetLineageParsingVisibility(ObjectType objectType, SqlLanguage? sqlDialect)
    {
        bool functionalityAvailable = Functionalities.HasFunctionality(FunctionalityEnum.Functionality.LineageReader);
        // A null support entry for the object type counts as not supported.
        bool scriptSupported = ObjectTypeHelper.GetSupport(objectType)?.CanParseScript == true && functionalityAvailable;
        bool sqlDialectProvided = sqlDialect != null && sqlDialect != SqlLanguage.Unknown && functionalityAvailable;
        // Example: an Unknown dialect gives sqlDialectProvided false with the dialect message as
        // the reason; a known dialect without the licence gives false with no reason.
        string disabledReason = sqlDialect == null || sqlDialect == SqlLanguage.Unknown ? SQL_DIALECT_SELECT_INFO : null;
        SetParseScriptButtonVisibility(scriptSupported, sqlDialectProvided, disabledReason);
    }
    private void ShowOnboarding()
    {
        // Once the after-first-paint onboarding is marked complete, no panel is offered again.
        if (onboardingsAfterFirstPaintCompleted)
        {
            return;
        }

        if (!GetParseScriptButtonVisibility())
        {
            return;
        }

        OnboardingSupport.OnboardingMessages type = OnboardingSupport.OnboardingMessages.ViewScriptShown;

        if (OnboardingSupport.CheckMessageCondition(type))
        {
            // The position callback returns null while the button is hidden or the document is not
            // visible to the user, and otherwise returns the button's bounds in screen
            // coordinates.
            OnboardingSupport.ShowPanel(type, FindForm(), ParseScriptButton, () =>
            {
                if (!GetParseScriptButtonVisibility()
                    || !ParentDocument.IsVisibleToUser())
                {
                    return null;
                }
                return new Rectangle(ParseScriptButton.Parent.PointToScreen(ParseScriptButton.Location), new Size(ParseScriptButton.Width, ParseScriptButton.Height));
            }, null, b => onboardingsAfterFirstPaintCompleted &= b);
        }
    }

    /// <summary>
    /// The guards run in order: cached row, then licence, then unsaved changes; when
    /// CheckUnsavedChanges returns true, parsing stops.
    /// </summary>
    protected override void ParseScript()
    {
        if (tableRow == null)
        {
            return;
        }

        if (!Functionalities.HasFunctionality(FunctionalityEnum.Functionality.LineageReader))
        {
            return;
        }
        if (DataFlowHelper.CheckUnsavedChanges(this))
        {
            return;
        }

        try
        {
            // The finally block hides this wait form on every exit path, including a user cancel.
            CommonFunctionsDatabase.SetWaitFormVisibility(parentControl.GetSplashScreenManager(), true);
            parentControl.RefreshDataLineage(false, false, true);

            DataFlowHelper.DbDataForLineage dataToParse = DataFlowHelper.LoadDataForLineage(tableRow);
            // The freshly loaded main row is what gets parsed, so it takes the linked source id
            // from the cached row.
            dataToParse.MainObjectRow.LinkedSourceId = tableRow.LinkedSourceId;
            DataFlowHelper.LineageSourceData sourceData = DataFlowHelper.GetSourceData(dataToParse, this);
            // A cancelled source selection returns quietly; the finally block still hides the wait
            // form.
            if (sourceData.Cancelled)
            {
                return;
            }
            DataFlowGenerator dataFlowGenerator = new DataFlowGenerator("SQL Process", dataToParse, sourceData);
            DataFlowGenerationResult result;
            List<DataProcessRow> dataProcesses;
            try
            {
                // A null SqlDialect makes .Value throw, and that exception is caught by the inner
                // catch as a parse failure.
                result = dataFlowGenerator.Generate([dataToParse.MainObjectRow], sourceData.SqlDialect.Value);
                dataProcesses = result.GetAllProcesses();

                DataFlowHelper.UpdateParsedLineage(dataProcesses, dataToParse.DatabaseRow, dataToParse.MainObjectRow.Yield(), dataFlowGenerator.DataLineageCache, null, null);
            }
            catch
            {
                // Failures during generation or the lineage update are reported as "Unable to
                // parse script" instead of reaching the general handler below.
                CommonFunctionsDatabase.SetWaitFormVisibility(parentControl.GetSplashScreenManager(), false);
                CustomMessageBoxForm.Show("Unable to parse script", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Exceptions raised during synchronization fall to the outer catch and go to the
            // general exception handler.
            DataFlowHelper.SynchronizeAndShow(dataToParse, sourceData, result, dataProcesses, dataFlowGenerator.DataLineageCache, this, showMessage: false, refreshDb: false, hasImportRights: false);
        }
        catch (Exception ex)
        {
            CommonFunctionsDatabase.SetWaitFormVisibility(parentControl.GetSplashScreenManager(), false);
            GeneralExceptionHandling.Handle(ex, "Unable to synchronize data lineage", this.FindForm());
        }
        finally
        {
            CommonFunctionsDatabase.SetWaitFormVisibility(parentControl.GetSplashScreenManager(), false);
        }
    }

    #region IControlWithParsableScript
    /// <summary>
    /// These interface members delegate to the parent table control.
    /// </summary>
    public bool Save()
    {
        return parentControl.Save();
    }

    public SplashScreenManager GetSplashScreenManager()
    {
        return parentControl.GetSplashScreenManager();
    }

    /// <summary>
    /// This explicit implementation exposes the control's own FindForm through the interface.
    /// </summary>
    Form IControlWithParsableScript.FindForm()
    {
        return FindForm();
    }

    public void SetParsedLineage(DataLineageSyncResult parsedLineage, List<Parsers.Domain.Statements.IStatement> data)
    {
        parentControl.SetParsedLineage(parsedLineage, data);
    }
    #endregion IControlWithParsableScript
}
