using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace Brivitro.App.StewardHub.Controls.OptionViews
{
    /// <summary>
    /// Base of the Steward Hub task views that list objects of one documentation (database) and
    /// kind in a grid. The dashboard opens them with a (object type, database id) pair; an empty
    /// type means every kind the view handles. The grid takes the Steward Hub grid handlers: one
    /// click ticks a check box or presses a cell button, read-only columns are greyed and cell
    /// images have tooltips.
    /// </summary>
    public abstract class BaseStewardHubObjectsGridView : BaseStewardHubGridView
    {
        protected readonly ISynchronizationController synchronizationController;
        protected readonly ICancellationController cancellationController;

        protected readonly LabelControl infoLabelControl = new LabelControl { Dock = DockStyle.Top, AutoSize = false, Height = 28 };
        protected readonly GridControl gridControl = new GridControl { Dock = DockStyle.Fill };
        protected readonly BulkCopyGridUserControl gridView = new BulkCopyGridUserControl();
        public override BulkCopyGridUserControl BulkCopyGridUserControl => gridView;
        protected readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };

        /// <summary>The kind of objects shown; null for every kind the view handles.</summary>
        protected SharedObjectTypeEnum.ObjectType? ObjectTypeFilter { get; private set; }
        /// <summary>The documentation whose objects are shown; null before the view is opened with one.</summary>
        protected int? DatabaseIdFilter { get; private set; }

        protected virtual string SelectObjectsInfo => "🛈 Open this view from the dashboard to see the objects of one documentation.";

        /// <summary>The kinds of objects the view lists when no kind is given.</summary>
        protected abstract IEnumerable<SharedObjectTypeEnum.ObjectType> HandledObjectTypes { get; }

        protected BaseStewardHubObjectsGridView(ISynchronizationController synchronizationController, ICancellationController cancellationController)
        {
            this.synchronizationController = synchronizationController;
            this.cancellationController = cancellationController;

            gridControl.MainView = gridView;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsBehavior.AutoPopulateColumns = false;
            gridView.MouseDown += BulkCopyGridUserControl_MouseDown;
            gridView.CustomDrawCell += (s, e) => GrayCell(e);
            gridControl.ToolTipController = new ToolTipController();
            gridControl.ToolTipController.GetActiveObjectInfo += (s, e) => GetActiveObjectInfo(e);

            Controls.Add(gridControl);
            Controls.Add(buttonsPanel);
            Controls.Add(infoLabelControl);
            infoLabelControl.Text = SelectObjectsInfo;
        }

        /// <summary>
        /// Reads the (object type, database id) pair the dashboard sends and lists the objects.
        /// </summary>
        public override async Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            if (focusedObject is ValueTuple<string, int> filter)
            {
                ObjectTypeFilter = string.IsNullOrEmpty(filter.Item1) ? null : SharedObjectTypeEnum.StringToType(filter.Item1);
                DatabaseIdFilter = filter.Item2;
            }

            await RefreshRowsAsync(cancellationTokenSource?.Token ?? cancellationController?.CancellationToken ?? CancellationToken.None);
        }

        /// <summary>
        /// Reads the rows again, one load at a time with the other Steward Hub loads.
        /// </summary>
        protected async Task RefreshRowsAsync(CancellationToken cancellationToken)
        {
            if (DatabaseIdFilter == null)
            {
                gridControl.DataSource = null;
                infoLabelControl.Text = SelectObjectsInfo;
                return;
            }

            HashSet<string> objectTypes = (ObjectTypeFilter.HasValue ? new[] { ObjectTypeFilter.Value } : HandledObjectTypes)
                .Select(x => SharedObjectTypeEnum.TypeToString(x))
                .ToHashSet();
            List<int> databaseIds = new List<int> { DatabaseIdFilter.Value };

            IList rows;
            await synchronizationController.WaitAsync(cancellationToken);
            try
            {
                rows = await LoadRowsAsync(objectTypes, databaseIds, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            finally
            {
                synchronizationController.Release();
            }

            gridControl.DataSource = rows;
            infoLabelControl.Text = GetRowsInfo(rows?.Count ?? 0);
        }

        protected abstract Task<IList> LoadRowsAsync(HashSet<string> objectTypes, List<int> databaseIds, CancellationToken cancellationToken);

        protected virtual string GetRowsInfo(int count)
        {
            return $"{count} object{(count == 1 ? null : "s")}";
        }

        /// <summary>The rows the user ticked.</summary>
        protected IEnumerable<T> GetSelectedRows<T>() where T : ISelectable
        {
            return (gridControl.DataSource as IEnumerable)?.OfType<T>().Where(x => x.IsSelected) ?? Enumerable.Empty<T>();
        }

        protected GridColumn AddColumn(string fieldName, string caption, bool editable = false)
        {
            GridColumn column = gridView.Columns.AddVisible(fieldName, caption);
            column.OptionsColumn.AllowEdit = editable;
            column.OptionsColumn.ReadOnly = !editable;
            return column;
        }

        protected SimpleButton AddButton(string text, Func<Task> action)
        {
            SimpleButton button = new SimpleButton { Text = text, Width = 110 };
            button.Click += async (s, e) =>
            {
                try
                {
                    await action();
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, FindForm());
                }
            };
            buttonsPanel.Controls.Add(button);
            return button;
        }
    }
}
