/*
 * Lists the table-like and report-like objects that have no value for the custom field picked in a
 * drop-down at the top of the grid. The drop-down is filled once, on the first SetParametersAsync
 * call, from the custom fields controller, and every change of its selection reloads the rows.
 * LoadRowsAsync asks the table and report repositories for unassigned objects by the selected
 * field's FieldName, merges both lists and keeps only objects whose type shows that field.
 * GetRowsInfo puts the field's title into the summary text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Models;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Controls.OptionViews
{
    /// <summary>
    /// Steward Hub view listing the objects of one documentation that have no value of a custom
    /// field; the field is chosen at the top (every custom field's option shares this view).
    /// </summary>
    public class NotAssignedToCFControl : BaseStewardHubObjectsGridView
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ICustomFieldsController customFieldsController;
        private readonly ComboBox customFieldComboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

        /// <summary>
        /// Both table-like and report-like types are handled, which matches the two repository
        /// queries in LoadRowsAsync.
        /// </summary>
        protected override IEnumerable<SharedObjectTypeEnum.ObjectType> HandledObjectTypes =>
            Enum.GetValues<SharedObjectTypeEnum.ObjectType>()
                .Where(x => SharedObjectTypeEnum.IsTableLikeObject(x) || SharedObjectTypeEnum.IsReportLikeObject(x));

        public NotAssignedToCFControl(IUnitOfWork unitOfWork, ICustomFieldsController customFieldsController,
            ISynchronizationController synchronizationController, ICancellationController cancellationController)
            : base(synchronizationController, cancellationController)
        {
            this.unitOfWork = unitOfWork;
            this.customFieldsController = customFieldsController;

            Controls.Add(customFieldComboBox);
            customFieldComboBox.DisplayMember = nameof(CustomFieldObject.Title);
            // Every change of the chosen field reloads the grid. The handler is an async event
            // handler, so its exceptions are caught here and shown for the owning form instead of
            // escaping the event.
            customFieldComboBox.SelectedIndexChanged += async (s, e) =>
            {
                try
                {
                    // Without a cancellation controller the reload runs with a token that never
                    // cancels.
                    await RefreshRowsAsync(cancellationController?.CancellationToken ?? CancellationToken.None);
                }
                catch (Exception ex)
                {
                    Tools.Exceptions.GeneralExceptionHandling.Handle(ex, FindForm());
                }
            };

            AddColumn(nameof(ObjectNotAssignToCFRow.ObjectDisplayName), "Object");
            AddColumn(nameof(ObjectNotAssignToCFRow.ObjectTypeToDisplay), "Type");
            AddColumn(nameof(ObjectNotAssignToCFRow.DocumentationDisplayName), "Documentation");
        }

        /// <summary>
        /// Null before the combo box is filled, and also when there are no custom fields at all.
        /// </summary>
        private CustomFieldObject SelectedCustomField => customFieldComboBox.SelectedItem as CustomFieldObject;

        public override async Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            // Only a call that finds the list empty fills it, so later parameter changes keep the
            // field the user picked. If no custom fields exist, the list is tried again on each
            // call.
            if (customFieldComboBox.Items.Count == 0)
            {
                foreach (CustomFieldObject customField in customFieldsController.GetCustomFields())
                {
                    customFieldComboBox.Items.Add(customField);
                }

                if (customFieldComboBox.Items.Count > 0)
                {
                    // Moving from no selection to index 0 raises SelectedIndexChanged, which
                    // starts a reload before the base call below runs.
                    customFieldComboBox.SelectedIndex = 0;
                }
            }

            await base.SetParametersAsync(focusedObject, cancellationTokenSource);
        }

        protected override async Task<IList> LoadRowsAsync(HashSet<string> objectTypes, List<int> databaseIds, CancellationToken cancellationToken)
        {
            CustomFieldObject customField = SelectedCustomField;
            // With no field chosen the grid gets an empty list and no query is made.
            if (customField == null)
            {
                return new List<ObjectNotAssignToCFRow>();
            }

            List<ObjectNotAssignedToCF> objects = await unitOfWork.Table.GetTableLikeObjectsNotAssignedToCFAsync(customField.FieldName, objectTypes, databaseIds, cancellationToken);
            // Report-like results are appended to the table-like list, so table-like objects come
            // first.
            objects.AddRange(await unitOfWork.Report.GetReportLikeObjectsNotAssignedToCFAsync(customField.FieldName, objectTypes, databaseIds, cancellationToken));
            // Objects whose type does not show this field are dropped, and a type string that
            // cannot be parsed is checked as Other. Example: if the field is visible only for
            // tables, unassigned reports are removed here.
            return objects
                .Where(x => customFieldsController.IsCustomFieldVisible(customField.CustomFieldId, SharedObjectTypeEnum.StringToType(x.ObjectType) ?? SharedObjectTypeEnum.ObjectType.Other))
                .Select(x => new ObjectNotAssignToCFRow(x))
                .ToList();
        }

        protected override string GetRowsInfo(int count)
        {
            // Example: a count of 1 gives "1 object without " followed by the title, and 3 gives
            // "3 objects without ..."; with no field chosen the title part is empty.
            return $"{count} object{(count == 1 ? null : "s")} without {SelectedCustomField?.Title}";
        }
    }
}
