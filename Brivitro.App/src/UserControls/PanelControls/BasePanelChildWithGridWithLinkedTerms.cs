/*
 * Extends the grid panel with a linked-terms column. Each row's linked data is exposed to that
 * column as a distinct list of NodeData, and an edited list is written back as term links. A token
 * editor is filled with glossaries and terms. The column's Excel-style filter popup is customized,
 * with its criteria built on a braced-id string property. Derived classes supply
 * LinkedTermsColumn, and SetupTermsDataSourceForLinkedTermsTokenEdit also attaches the popup
 * handlers.
 */
using DevExpress.Data;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.OverriddenControls.HyperlinkedControls;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.OtherObjects;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.UserControls.PanelControls
{
    public class BasePanelChildWithGridWithLinkedTerms : BasePanelChildWithGrid
    {
        protected virtual GridColumn LinkedTermsColumn => throw new ConnectorsControls.MustBeOverriddenException();
        /// <summary>
        /// Null when GridView is not a BulkCopyGridUserControl, and BulkCopy is then null too.
        /// </summary>
        private BulkCopyGridUserControl BulkCopyGridUserControl => GridView as BulkCopyGridUserControl;
        private IBulkCopy BulkCopy => BulkCopyGridUserControl?.Copy;

        protected void SetupLinkedTermsColumn()
        {
            // The auto-filter row is disabled for this column, so filtering goes through the Excel
            // popup handlers below.
            LinkedTermsColumn.OptionsFilter.AllowAutoFilter = false;
            BulkCopy.DeclareColumnForCustomClipboard(LinkedTermsColumn);
        }

        /// <summary>
        /// Handles unbound-column get and set events for the linked-terms column only. It returns
        /// true when it supplied or stored the value, so the caller can skip its own handling.
        /// </summary>
        protected bool ProcessLinkedTermsColumn(CustomColumnDataEventArgs e)
        {
            if (e.Column != LinkedTermsColumn)
                return false;

            if (e.IsGetData)
            {
                List<DataLinkData> linkedTermsData = (e.Row as IObjectWithLinkedTerms)?.LinkedTermsDataContainer?.Data;
                // Distinct drops repeated node data, so a term linked twice is shown once. A row
                // without a container yields null.
                List<NodeData> terms = linkedTermsData?.Select(x => x.ObjectNode.NodeData)?.Distinct()?.ToList();
                e.Value = terms;
                return true;
            }
            else if (e.IsSetData)
            {
                if (e.Value is List<NodeData> terms)
                {
                    if (e.Row is IObjectWithLinkedTerms objectWithLinkedTerms)
                    {
                        DataLinkDataContainer dataLinkDataContainerForTags =
                            objectWithLinkedTerms.LinkedTermsDataContainer;
                        // Clearing first makes a set replace the whole link list. Only Term
                        // entries with an Id are kept, so other node types in the edited list are
                        // dropped.
                        dataLinkDataContainerForTags.Data.Clear();
                        var allTerms = NavigationDataLayerController.GetTermMenuObjects();
                        dataLinkDataContainerForTags.Data.AddRange(terms.Where(x =>
                                x.Type == Shared.Enums.SharedObjectTypeEnum.ObjectType.Term && x.Id.HasValue)
                            .Select(x => new DataLinkData(allTerms[x.Id.Value])));
                        return true;
                    }
                }
            }
            // Reached when the value is not a NodeData list or the row has no linked terms,
            // leaving the caller to handle it.
            return false;
        }

        /// <summary>
        /// Initializes data source for tags token edit
        /// </summary>
        /// <param name="linkedTermsTokenEdit"></param>
        protected void SetupTermsDataSourceForLinkedTermsTokenEdit(RepositoryItemObjectsTokenEdit linkedTermsTokenEdit)
        {
            var allTerms = StaticData.UnitOfWork.Term.GetAllTermsForMenu();

            // One glossary entry per database, titled with that database's first term's
            // DatabaseTitle, is placed before the individual terms. For example, three terms in
            // two databases give two glossary nodes followed by three term nodes, five items in
            // all.
            IEnumerable<NodeForHyperLinkEdit> grouppedTerms = allTerms.GroupBy(x => x.DatabaseId)
                .Select(x => new NodeForHyperLinkEdit(NodeData.Factory.GetGlossaryNodeData(x.Key), x.First().DatabaseTitle));
            IEnumerable<NodeForHyperLinkEdit> terms = allTerms
                .Select(x => new NodeForHyperLinkEdit(NodeData.Factory.GetGlossaryEntryNodeData(x.Id, x.DatabaseId, x.ParentId, x.TypeTitle),
                    x.Title));
            linkedTermsTokenEdit.DataSource =
                new BindingList<NodeForHyperLinkEdit>(grouppedTerms.Concat(terms).ToList());
            linkedTermsTokenEdit.CustomDropDownControl =
                RepositoryItemObjectsTokenEdit.TermsDropDownControlForObjectsTokenEdit;
            SetEvents();
        }

        private void SetEvents()
        {
            // Detaching before attaching keeps each handler attached once, even though this runs
            // on every token-edit setup.
            GridView.FilterPopupExcelData -= TableColumnsGridView_FilterPopupExcelData;
            GridView.FilterPopupExcelData += TableColumnsGridView_FilterPopupExcelData;
            GridView.FilterPopupExcelQueryFilterCriteria -= TableColumnsGridView_FilterPopupExcelQueryFilterCriteria;
            GridView.FilterPopupExcelQueryFilterCriteria += TableColumnsGridView_FilterPopupExcelQueryFilterCriteria;
            GridView.FilterPopupExcelParseFilterCriteria -= TableColumnsGridView_FilterPopupExcelParseFilterCriteria;
            GridView.FilterPopupExcelParseFilterCriteria += TableColumnsGridView_FilterPopupExcelParseFilterCriteria;
            GridView.ShowFilterPopupExcel -= TableColumnsGridView_ShowFilterPopupExcel;
            GridView.ShowFilterPopupExcel += TableColumnsGridView_ShowFilterPopupExcel;
        }

        private void TableColumnsGridView_ShowFilterPopupExcel(object sender, FilterPopupExcelEventArgs e)
        {
            // Hides the Filters tab, so only the value list remains.
            e.ShowFiltersTab = false;
        }

        private void TableColumnsGridView_FilterPopupExcelParseFilterCriteria(object sender,
            FilterPopupExcelParseFilterCriteriaEventArgs e)
        {
            if (e.Column != LinkedTermsColumn)
            {
                return;
            }
            // Turns stored criteria back into the selected values when the popup reopens,
            // mirroring the criteria built in the handler below.
            ExcelPopupHelper.ReverseFilterCriteriaToOperandValues(e);
        }

        private void TableColumnsGridView_FilterPopupExcelQueryFilterCriteria(object sender,
            FilterPopupExcelQueryFilterCriteriaEventArgs e)
        {
            if (e.Column != LinkedTermsColumn)
            {
                return;
            }
            // Criteria are built against the rows' LinkedTermsIdsWithBracesString instead of the
            // list-valued column.
            ExcelPopupHelper.PrepareFilterCriteriaFromValues(e, nameof(IObjectWithLinkedTerms.LinkedTermsIdsWithBracesString));
        }

        private void TableColumnsGridView_FilterPopupExcelData(object sender, FilterPopupExcelDataEventArgs e)
        {
            if (e.Column != LinkedTermsColumn)
            {
                return;
            }
            e.HtmlImages = IconsSupport.HtmlImages;
            // The default items are cleared and replaced with one item per distinct IdWithBraces
            // across all rows, labelled with the first occurrence's text. Rows without a container
            // add nothing, and links that are not IObjectForExcelPopup are skipped.
            e.ClearData();

            foreach (var x in ((GridView.DataSource as IEnumerable)
                .OfType<IObjectWithLinkedTerms>()
                .SelectMany(x => x.LinkedTermsDataContainer?.Data ?? Enumerable.Empty<DataLinkData>())
                .OfType<IObjectForExcelPopup>())
                .GroupBy(x => x.IdWithBraces))
            {
                e.AddData(x.Key, x.First().GetTextForExcelFilterItem(), true);
            }
        }
    }
}
