/*
 * Control with a parsable script that exposes its edited state, Save and a splash screen manager,
 * and receives parsed lineage.
 */
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using System.Collections.Generic;
using Parsers.Domain.Statements;
using Brivitro.App.Data.General.DataLineage;

namespace Brivitro.App.UserControls.Interfaces
{
    public interface IControlWithParsableScript
    {
        bool IsEdited { get; }
        bool Save();
        /// <summary>
        /// Has the same signature as Control.FindForm, so a WinForms control meets it with no extra
        /// code.
        /// </summary>
        Form FindForm();

        SplashScreenManager GetSplashScreenManager();

        void SetParsedLineage(DataLineageSyncResult parsedLineage, List<IStatement> data);
    }
}
