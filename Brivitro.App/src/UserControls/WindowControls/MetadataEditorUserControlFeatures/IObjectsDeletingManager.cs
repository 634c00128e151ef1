/*
 * Declares deletion of tree nodes and grid rows. Setup takes an IObjectViewer and
 * DeleteFromRepository a node list. AddEventsForDeleting receives a GridView, document, edit and
 * bar button. DeleteObjectsFromGrid takes a grid panel, deleted row ids and a splash manager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Brivitro.App.MenuTree;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.Shared.Enums;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public interface IObjectsDeletingManager
    {
        void Setup(IObjectViewer objectViewer);

        void DeleteFromRepository(List<DBTreeNode> dbTreeNodes);

        /// <summary>
        /// deletedRelationsConstraintsRows is the only optional parameter here and defaults to
        /// null.
        /// </summary>
        void AddEventsForDeleting(SharedObjectTypeEnum.ObjectType objectType, GridView gridView, BaseDocument baseDocument,
            IEdit edit, BarButtonItem deleteBarButtonItem, bool isObject, BindingList<int> deletedRelationsConstraintsRows = null);

        void DeleteObjectsFromGrid(SharedObjectTypeEnum.ObjectType objectType,
            PanelControls.BasePanelChildWithGrid control, BindingList<int> deletedRows,
            SplashScreenManager splashScreenManager);
    }
}
