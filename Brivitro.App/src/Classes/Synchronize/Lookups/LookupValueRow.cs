using Brivitro.App.Forms.Lookups;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.UI;
using Brivitro.Data.Base.Commands.Parameters.Types.Interfaces;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.DataProfiling;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Brivitro.App.Classes.Synchronize.Lookups
{
    /// <summary>
    /// One lookup value, with its approval status, edit flags and validation flags.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{" + nameof(Value) + "} {" + nameof(ValueStatus) + "} (Id)")]
    public class LookupValueRow : BasicRow, ILookupValue, IBasicDataExtended, IObjectWithSuggestedDescriptions
    {
        public bool FieldChanged { get; private set; }
        public bool StatusChanged { get; private set; }
        public bool AlreadyExists { get; set; }
        public bool IsNameEmpty { get; set; }
        public bool TooManyValues { get; set; }
        /// <summary>
        /// Duplicate, empty and over-limit flags are set from outside; this only combines them.
        /// </summary>
        public bool AnyError => AlreadyExists || IsNameEmpty || TooManyValues;

        [Browsable(false)]
        public List<LookupValueCountObject> UsageInfo { get; private set; }

        /// <summary>
        /// Descriptions found for rows of the same name in other objects, by field name ("description",
        /// custom field names; case-insensitive); filled by the SuggestedDescriptionManager.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, List<string>> SuggestedDescriptions { get; } = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public override string IdentifierForSuggestedDescriptions
            => Value;

        public string ValueBeforeEdit { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Plain values are returned unchanged; only values with leading or trailing whitespace get
        /// marked-up formatting.
        /// </summary>
        public bool ValueShouldNotBeFormatted
            => !WhitespaceHelper.ContainsTrimmedWhitespaceCharacters(Value);

        public string ValueFormatted
        {
            get
            {
                if (ValueShouldNotBeFormatted) return Value;

                return WhitespaceHelper.GetFormattedString(Value,
                                             SkinsManager.CurrentSkin.GridAccentRedGridRowForeColor,
                                             LookupsHelper.GetBase64ImageByStatus(this.ValueStatus),
                                             DXErrorProvider.GetErrorIconInternal(ErrorType.Critical),
                                             this.AnyError);
            }
        }

        public string MapTo { get; set; }

        /// <summary>
        /// The synchronization state of the value; a value marked Deleted is left out of the lists
        /// offered to the user before the deletion is saved.
        /// </summary>
        public SynchronizeStateEnum.SynchronizeState Status { get; set; }
        public LookupValueStatusEnum.LookupValueStatus LookupValueStatus { get; set; }
        /// <summary>
        /// The status enum's underlying value is exposed as a char, which is used to pick the
        /// status icon.
        /// </summary>
        public char ValueStatus => (char)LookupValueStatus;

        public int LookupId { get; set; }

        public SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.LookupValue;

        public string Name => Value;

        string IBasicDataExtended.NameFormatted => Value;

        public bool ValueIsUsedInColumns
        {
            get
            {
                // UsageInfo is null for rows made with the parameterless or custom-fields
                // constructors, so a missing list counts as unused.
                if (UsageInfo == null) return false;
                return UsageInfo.Any(x => x.RowCount > 0);
            }
        }

        public bool IsForReview => LookupValueStatus == LookupValueStatusEnum.LookupValueStatus.ForReview;
        public bool IsRejected => LookupValueStatus == LookupValueStatusEnum.LookupValueStatus.Rejected;
        public bool IsApproved => LookupValueStatus == LookupValueStatusEnum.LookupValueStatus.Approved;

        public string LastModificationDateString { get; set; }
        public string CreationDateString { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }

        public LookupValueRow() { }

        /// <summary>
        /// Built for a new value; Id is still its default here, so custom fields are loaded for
        /// that id.
        /// </summary>
        public LookupValueRow(CustomFieldsSupport customFieldsSupport)
        {
            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(SharedObjectTypeEnum.ObjectType.LookupValue, Id,
                    customFieldsSupport);
                CustomFields.RetrieveCustomFields();
            }
        }

        public LookupValueRow(LookupValueObject lookupValueObject, CustomFieldsSupport customFieldsSupport)
        {
            this.LookupId = lookupValueObject.LookupId;
            this.Id = lookupValueObject.Id;
            this.Value = lookupValueObject.Value;
            // Keeps the loaded value so that edits can be compared with it.
            this.ValueBeforeEdit = this.Value;
            this.Title = lookupValueObject.Title;
            this.Description = lookupValueObject.Description;
            this.MapTo = lookupValueObject.MapTo;
            this.LookupValueStatus = lookupValueObject.ValueStatus;

            this.LastModificationDateString = PrepareValue.SetDateTimeWithFormatting(lookupValueObject.LastModificationDate);
            this.ModifiedBy = lookupValueObject.ModifiedBy;

            this.CreationDateString = PrepareValue.SetDateTimeWithFormatting(lookupValueObject.CreationDate);
            this.CreatedBy = lookupValueObject.CreatedBy;

            if (customFieldsSupport != null)
            {
                CustomFields = new CustomFieldContainer(SharedObjectTypeEnum.ObjectType.LookupValue, Id, customFieldsSupport);
                CustomFields.RetrieveCustomFields(lookupValueObject);
            }

            // Only this constructor creates UsageInfo, so SetUsageInfo throws on rows built with
            // the other constructors.
            this.UsageInfo = new List<LookupValueCountObject>();
            // Set last, so that filling properties during loading does not count as a
            // modification.
            RowState = ManagingRowsEnum.ManagingRows.Unchanged;
        }

        public void Approve()
        {
            // StatusChanged records only whether this call changed the status; calling twice
            // leaves it false.
            StatusChanged = LookupValueStatus != LookupValueStatusEnum.LookupValueStatus.Approved;
            LookupValueStatus = LookupValueStatusEnum.LookupValueStatus.Approved;
            // Approving or sending for review clears the mapping; rejecting keeps MapTo.
            MapTo = null;
            SetModified();
        }
        public void Reject()
        {
            StatusChanged = LookupValueStatus != LookupValueStatusEnum.LookupValueStatus.Rejected;
            LookupValueStatus = LookupValueStatusEnum.LookupValueStatus.Rejected;
            SetModified();
        }
        public void MoveForReview()
        {
            StatusChanged = LookupValueStatus != LookupValueStatusEnum.LookupValueStatus.ForReview;
            LookupValueStatus = LookupValueStatusEnum.LookupValueStatus.ForReview;
            MapTo = null;
            SetModified();
        }
        public void SetFieldEdited()
        {
            FieldChanged = true;
            SetModified();
        }

        /// <summary>
        /// Clears the field and status flags along with the base row state after saving.
        /// </summary>
        public override void SetUnchanged()
        {
            base.SetUnchanged();
            FieldChanged = false;
            StatusChanged = false;
        }

        public override bool CanBeDeleted()
        {
            return true;
        }

        int ILookupValue.Id { get => Id; set => Id = value; }
        string ILookupValue.Title { get => Title; set => Title = value; }
        string ILookupValue.Description { get => Description; set => Description = value; }
        string IDescription.Description => this.Description;

        /// <summary>
        /// Replaces, rather than appends to, the previous usage data.
        /// </summary>
        public void SetUsageInfo(IEnumerable<LookupValueCountObject> columnValuesUsageObjects)
        {
            UsageInfo.Clear();
            UsageInfo.AddRange(columnValuesUsageObjects);
        }
        
        /// <summary>
        /// Returns the first error in priority order (duplicate, empty, too many), or null when
        /// valid.
        /// </summary>
        public string GetErrorText()
        {
            if (AlreadyExists)
                return "Lookup values can not be duplicated";
            if (IsNameEmpty)
                return "Lookup value can not be empty";
            if (TooManyValues)
                return $"Lookup can store up to {100000} values";
            return null;
        }
    }
}
