/*
 * Reuses the lookup import control for reimporting, replacing the info prompt and limiting linked
 * columns to stale ones.
 */
using System;
using Brivitro.App.Classes.Synchronize.Lookups;

namespace Brivitro.App.StewardHub.Controls.OptionViews
{
    public class LookupsWithColumnsToRefreshControl : LookupsWithColumnsToImportControl
    {

        protected override string GetSelectLookupInfo()
        {
            return "🛈 Select a lookup on the left to see its details and linked columns for reimporting values.";
        }

        /// <summary>
        /// The comparison is strict, so a column last synchronized exactly 30 days before today is
        /// excluded.
        /// </summary>
        protected override Predicate<LinkedColumnForImporting> ColumnsPredicate => x => x.LastLookupSynchronizationDate < DateTime.Today.AddDays(-30);
    }
}
