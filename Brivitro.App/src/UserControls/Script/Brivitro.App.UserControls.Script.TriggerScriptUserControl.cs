/*
 * Fills the script editor for a trigger and re-applies any active search highlighting. Solr and
 * CosmosDB definitions come from a callback, other definitions come from the row itself, and both
 * are colorized as SQL. A CLR trigger without a definition gets dedicated text, and any other
 * missing definition clears the editor.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Tools.Search;
using Brivitro.Shared.Enums;
using System;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectSubtypeEnum;

namespace Brivitro.App.UserControls.Script;

public class TriggerScriptUserControl : ScriptUserControl
{
    public void RefreshDefinition(TriggerRow triggerRow, DatabaseType? databaseType, UserControlHelpers userControlHelpers, Func<TriggerRow, string> getCassandraDefinition)
    {
        // A null row or a null definition falls through to the else branch.
        if (triggerRow?.Definition != null)
        {
            if (databaseType == DatabaseType.Solr || databaseType == DatabaseType.CosmosDB)
            {
                string cassandraDefinition = getCassandraDefinition(triggerRow);
                ScriptHelpers.ColorizeSyntax(RichEditUserControl, cassandraDefinition, "SQL", true);
            }
            else
            {
                ScriptHelpers.ColorizeSyntax(RichEditUserControl, triggerRow?.Definition, "SQL", true);
            }
        }
        else
        {
            if (triggerRow != null && triggerRow.Subtype == ObjectSubtype.CLRTrigger)
            {
                RichEditUserControl.SetCLRTriggerText();
            }
            else
            {
                RichEditUserControl.Text = null;
            }
        }

        // The text is recorded as original after it is filled but before search highlighting is
        // applied.
        RichEditUserControl.SetOriginalHtmlText();

        // When a search is active, its last words are highlighted and SetTab is called.
        if (userControlHelpers.IsSearchActive)
        {
            RichEditUserControl.Highlight(userControlHelpers.GetLastSearchWords());
            SetTab();
        }
        RichEditUserControl.RefreshSkin();
    }
}
