/*
 * Writes the edited list of glossary entry types to the local database through the unit of work,
 * choosing insert, update or delete from each row's RowState. Rows in the Exists state are left
 * alone. All changes are committed by a single Save, after which the navigation layer reloads its
 * entry types; if no row changed, neither call is made.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Enums;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.GlossaryEntriesTypes.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.App.MenuTree.Controllers;

namespace Brivitro.App.GlossaryEntriesTypes.Services
{
    public class GlossaryEntryTypesSavingService : IGlossaryEntryTypesSavingService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly INavigationDataLayerController navigationDataLayerController;

        public GlossaryEntryTypesSavingService(IUnitOfWork unitOfWork, INavigationDataLayerController navigationDataLayerController)
        {
            this.unitOfWork = unitOfWork;
            this.navigationDataLayerController = navigationDataLayerController;
        }

        public void SaveEntries(IList<GlossaryEntryTypeRow> glossaryEntryTypes)
        {
            // A null or empty list does nothing.
            if (glossaryEntryTypes.IsNullOrEmpty())
                return;

            // These queries are lazy and only run when each loop below walks them.
            IEnumerable<GlossaryEntryTypeRow> entriesToDelete = glossaryEntryTypes.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Deleted);
            IEnumerable<GlossaryEntryTypeRow> entriesToInsert = glossaryEntryTypes.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Added);
            IEnumerable<GlossaryEntryTypeRow> entriesToUpdate = glossaryEntryTypes.Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Updated);

            foreach (GlossaryEntryTypeRow entry in entriesToInsert)
                unitOfWork.GlossaryTermTypes.Insert(entry.Record);

            foreach (GlossaryEntryTypeRow entry in entriesToUpdate)
                unitOfWork.GlossaryTermTypes.Update(entry.Record);

            // Deletes go by TypeId, while inserts and updates pass the whole Record.
            foreach (GlossaryEntryTypeRow entry in entriesToDelete)
                unitOfWork.GlossaryTermTypes.Delete(entry.TypeId);

            // Committing and reloading happen only when at least one row is not in the Exists
            // state.
            if (glossaryEntryTypes.Any(x => x.RowState != ManagingRowsEnum.ManagingRows.Exists))
            {
                unitOfWork.Save();
                navigationDataLayerController.ReloadEntryTypes();
            }
        }
    }
}
