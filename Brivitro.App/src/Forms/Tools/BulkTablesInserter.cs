using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Forms.Tools
{
    /// <summary>
    /// Adds the tables of a bulk add, each with its columns, to a documentation and to the
    /// navigation's data.
    /// </summary>
    public class BulkTablesInserter
    {
        private readonly int databaseId;
        private readonly SharedObjectTypeEnum.ObjectType objectType;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly IHistoryInserterService historyInserterService;

        public BulkTablesInserter(int databaseId, SharedObjectTypeEnum.ObjectType objectType, INavigationDataLayerController navigationDataLayerController,
            IHistoryInserterService historyInserterService, List<BulkTableModel> tables)
        {
            this.databaseId = databaseId;
            this.objectType = objectType;
            this.navigationDataLayerController = navigationDataLayerController;
            this.historyInserterService = historyInserterService;
            Tables = tables;
        }

        public List<BulkTableModel> Tables { get; }

        /// <summary>
        /// Adds the tables one by one; a table that could not be added keeps a null TableId.
        /// </summary>
        public void Insert(Form owner = null)
        {
            foreach (var table in Tables)
            {
                var designer = new TableDesigner(databaseId, objectType, null, historyInserterService)
                {
                    Schema = table.Schema,
                    Name = table.Name
                };
                table.Columns.ForEach(designer.Columns.Add);
                if (designer.Save(owner))
                {
                    table.TableId = designer.ObjectId;
                    navigationDataLayerController?.GetOrAddObjectToDataLayer(designer.ObjectId, objectType);
                }
            }
        }
    }
}
