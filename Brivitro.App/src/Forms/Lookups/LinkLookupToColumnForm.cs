using AutoMapper;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.Lookups;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Brivitro.App.LoginFormTools.Tools.Enums.ActionResultEnum;

namespace Brivitro.App.Forms.Lookups
{
    /// <summary>
    /// Dialog that links one column to a lookup, chosen from the list or given by the caller,
    /// optionally bringing the column's current values from its database into the lookup. After
    /// OK the chosen lookup is in LookupId, LookupName, LookupDatabaseId and LookupDescriptionPlain.
    /// </summary>
    public class LinkLookupToColumnForm : ColumnLookupLinkingBaseForm
    {
        private readonly ILookupsService lookupsService;
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;

        private readonly TextEdit databaseTextEdit;
        private readonly TextEdit tableTextEdit;
        private readonly TextEdit columnTextEdit;
        private readonly ComboBox lookupComboBox;
        private readonly CheckEdit withCurrentValuesCheckEdit;
        private readonly SimpleButton linkSimpleButton;
        private readonly SimpleButton cancelSimpleButton;

        private List<ObjectForMenuObject> lookups = new List<ObjectForMenuObject>();

        public LinkLookupToColumnForm(ILookupsService lookupsService, IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService, IMapper mapper)
            : base(dataProfilingService, dataProfilingManagerService)
        {
            this.lookupsService = lookupsService;
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;

            Text = "Link column to Lookup";
            Size = new Size(520, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var labels = new[] { "Database:", "Table:", "Column:", "Lookup:" };
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new LabelControl { Text = labels[i], Location = new Point(12, 16 + i * 32) });
            }
            databaseTextEdit = new TextEdit { Name = "databaseTextEdit", Location = new Point(100, 12), Width = 390, ReadOnly = true };
            tableTextEdit = new TextEdit { Name = "tableTextEdit", Location = new Point(100, 44), Width = 390, ReadOnly = true };
            columnTextEdit = new TextEdit { Name = "columnTextEdit", Location = new Point(100, 76), Width = 390, ReadOnly = true };
            lookupComboBox = new ComboBox { Name = "lookupComboBox", Location = new Point(100, 108), Width = 390, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(ObjectForMenuObject.DisplayName) };
            withCurrentValuesCheckEdit = new CheckEdit { Name = "withCurrentValuesCheckEdit", Text = "Add current values from the database", Location = new Point(100, 144), AutoSize = true };
            linkSimpleButton = new SimpleButton { Name = "linkSimpleButton", Text = "Link", Location = new Point(324, 220), Size = new Size(80, 26) };
            cancelSimpleButton = new SimpleButton { Name = "cancelSimpleButton", Text = "Cancel", Location = new Point(410, 220), Size = new Size(80, 26) };
            Controls.AddRange(new Control[] { databaseTextEdit, tableTextEdit, columnTextEdit, lookupComboBox, withCurrentValuesCheckEdit, linkSimpleButton, cancelSimpleButton });

            lookupComboBox.SelectedIndexChanged += (s, e) =>
            {
                if (!isInitializing)
                {
                    SetButtonsEnability();
                }
            };
        }

        public int? LookupId { get; private set; }
        public int? LookupDatabaseId { get; private set; }
        public string LookupName { get; private set; }
        public string LookupDescriptionPlain { get; private set; }

        protected override SimpleButton ActionButton => linkSimpleButton;
        protected override SimpleButton CancelButton => cancelSimpleButton;
        protected override CheckEdit WithCurrentValuesCheckEdit => withCurrentValuesCheckEdit;
        protected override TextEdit DatabaseTextEdit => databaseTextEdit;
        protected override TextEdit TableTextEdit => tableTextEdit;
        protected override TextEdit ColumnTextEdit => columnTextEdit;

        protected override string ErrorMessage => "Error while linking the column to the Lookup.";
        protected override string SuccessMessage => "The column has been linked to the Lookup.";
        protected override string SuccessTitle => "Column linked";
        protected override string FailMessage => "The column could not be linked to the Lookup.";
        protected override string FailTitle => "Linking failed";

        private ObjectForMenuObject SelectedLookup => lookupComboBox.SelectedItem as ObjectForMenuObject;

        /// <summary>
        /// Links the column to a lookup chosen from the list.
        /// </summary>
        public void SetParameters(int columnId)
        {
            lookups = StaticData.UnitOfWork.Lookups.GetObjectsForMenu();
            FillLookups(null);
            SetParameters(columnId, dataProfilingManagerService);
        }

        /// <summary>
        /// Links the column to the given lookup.
        /// </summary>
        public void SetParameters(int columnId, int lookupId, int lookupDatabaseId)
        {
            var lookup = lookupsService.GetLookupForMenuObject(lookupId);
            lookups = lookup == null ? new List<ObjectForMenuObject>() : new List<ObjectForMenuObject> { lookup };
            FillLookups(lookupId);
            lookupComboBox.Enabled = false;
            LookupDatabaseId = lookupDatabaseId;
            SetParameters(columnId, dataProfilingManagerService);
        }

        private void FillLookups(int? selectedLookupId)
        {
            lookupComboBox.Items.Clear();
            foreach (var lookup in lookups.OrderBy(x => x.DisplayName))
            {
                lookupComboBox.Items.Add(lookup);
            }
            lookupComboBox.SelectedItem = lookups.FirstOrDefault(x => x.Id == selectedLookupId);
        }

        protected override void SetButtonsEnability()
        {
            linkSimpleButton.Enabled = SelectedLookup != null;
        }

        protected override bool ValidateEnteredData()
        {
            if (SelectedLookup == null)
            {
                errorProvider.SetError(lookupComboBox, "Choose a Lookup.");
                return false;
            }

            errorProvider.SetError(lookupComboBox, string.Empty);
            return true;
        }

        protected override Task<ActionResult> PerformActionWithNoValuesAsync()
        {
            var lookup = SelectedLookup;
            StaticData.UnitOfWork.Lookups.LinkColumnsToLookup(lookup.Id, new[] { columnId });
            KeepLookup(lookup);
            return Task.FromResult(ActionResult.OperationCompletedSuccessfully);
        }

        protected override async Task<ActionResult> PerformActionWithCurrentValuesAsync()
        {
            var lookup = SelectedLookup;
            using var cancellationTokenSource = new CancellationTokenSource();
            var values = await LookupsHelper.LoadValuesFromDatabaseAsync(columnId, table, columnDatabaseId, databaseType, this, cancellationTokenSource,
                new DefaultDesktopHandler(this), dataProfilingService, dataProfilingManagerService);
            if (values == null)
            {
                additionalErrorInfo = "The column's values could not be read from its database.";
                return ActionResult.OperationCompletedNotSuccessfully;
            }

            var result = await lookupsService.LinkColumnAndAddValuesAsync(lookup.Id, columnId, LookupsHelper.ConvertToLookupValues(columnId, values),
                cancellationTokenSource.Token, 0);
            if (result.ActionResult == ActionResult.OperationCompletedSuccessfully || result.ActionResult == ActionResult.OperationCompletedWithErrors)
            {
                KeepLookup(lookup);
            }
            return result.ActionResult;
        }

        private void KeepLookup(ObjectForMenuObject lookup)
        {
            LookupId = lookup.Id;
            LookupName = lookup.DisplayName;
            LookupDatabaseId = lookup.DatabaseId;
            LookupDescriptionPlain = lookup.DescriptionPlain;
        }
    }
}
