/*
 * Extends the term-element drag and drop for the columns grid so that dropping a lookup tree node
 * on a column row links that lookup to the column. The link is stored on the row only after the
 * user confirms and the link dialog returns OK. The row then loads sample values and its lookup
 * node, and the grid is refreshed. Any other drop goes to the base class. Validation also accepts
 * lookup-to-object pairs, but rejects dropping a lookup that the target already has.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.DragDrop;
using Brivitro.App.UserControls.Columns;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Helpers;
using System.Linq;
using System.Windows.Forms;
using AutoMapper;

namespace Brivitro.App.UserControls.PanelControls.TableUserControlHelpers
{
    class ColumnsDragDropManager : TermElementsDragDropManager
    {
        private readonly ColumnsUserControl columnsUserControl;
        private readonly ILookupsService lookupsService;
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;
        private readonly IMapper mapper;

        public ColumnsDragDropManager(ColumnsUserControl columnsUserControl, ILookupsService lookupsService, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService,
            IMapper mapper)
        {
            this.columnsUserControl = columnsUserControl;
            this.lookupsService = lookupsService;
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
            this.mapper = mapper;
        }

        protected override void DragNodeToTargetRow(BasicRow target, DBTreeNode dragged)
        {
            if (target is ColumnRow columnRow && dragged.ObjectType == SharedObjectTypeEnum.ObjectType.Lookup)
            {
                // These values come from the tree node. The node's ContainerId is used as the
                // lookup's database id.
                var id = dragged.Id;
                var databaseId = dragged.ContainerId;
                var name = dragged.BaseName;
                var description = (dragged as MenuObjectDBTreeNode)?.DescriptionPlain;
                // If the user declines the confirmation, the drop ends here and the row is left
                // unchanged.
                var confirmationResult = LookupsHelper.ProceedLinkingColumnToLookup(columnRow, id, name);
                if (!confirmationResult)
                    return;
                using (var form = new LinkLookupToColumnForm(lookupsService, dataProfilingService, dataProfilingManagerService, mapper))
                {
                    var canBeProfiled = DataProfilingUtils.ObjectCanBeProfiled(columnRow);
                    var currentTable = new TableSimpleData(columnsUserControl.CurrentNode);
                    form.SetParameters(columnRow.Id, id, databaseId);
                    // If the form is already disposed after SetParameters, or the dialog is not
                    // closed with OK, the row keeps its previous link.
                    if (form.IsDisposed || form.ShowDialog() != DialogResult.OK)
                        return;

                    // Row fields are written only after OK, and before loading sample values and
                    // the node, which may read these fields.
                    columnRow.LookupDatabaseId = databaseId;
                    columnRow.LookupId = id;
                    columnRow.LookupName = name;
                    columnRow.LookupDescriptionPlain = description;
                    columnRow.GetLinkedLookupSampleValues();
                    columnRow.SetLookupNode();
                    // The lookup-related grid columns are updated because this row may now carry a
                    // lookup.
                    columnsUserControl.SetLookupsColumnsVisibility();
                    columnsUserControl?.GridView?.RefreshData();
                }
            }
            else
            {
                base.DragNodeToTargetRow(target, dragged);
            }
        }

        protected override bool CheckIfDragDropIsValid(DBTreeNode dragged, BasicRow target)
        {

            var result = base.CheckIfDragDropIsValid(dragged, target);
            // The OR keeps every drop the base accepts and adds the lookup-to-object pairs.
            result = result || MatchingDragDropTypes.IsValidLookupToObjectDragDrop(dragged?.ObjectType, target?.ObjectType);

            if (result)
            {
                // A target that does not implement ILookupDraggable skips this check. Example:
                // target LookupId 5 and dragged Id 5 makes the drop invalid, because the lookup is
                // already linked. Equals also compares a nullable id with an int.
                if (target is ILookupDraggable lookupTarget)
                    result = !Equals(lookupTarget.LookupId, dragged.Id);
            }
            return result;
        }
    }
}
