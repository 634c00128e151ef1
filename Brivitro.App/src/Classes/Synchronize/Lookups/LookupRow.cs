using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using ObjectTypeEnum = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;

using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.Classes.Synchronize.Lookups
{
    /// <summary>
    /// Editable lookup header; it converts back to a Lookup for saving and history.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{" + nameof(Title) + "} ({" + nameof(Id) + "})")]
    public class LookupRow : BasicRow, IHistorySaveable
    {
        public LookupRow(Lookup lookup)
        {
            this.Id = lookup.Id;
            this.Title = lookup.Title;
            this.Description = lookup.Description;
            this.DescriptionPlain = lookup.DescriptionPlain;
            this.WorkflowStatusId = lookup.WorkflowStatusId;
        }

        public LookupRow(int id, string title, string description, string descriptionPlain)
        {
            this.Id = id;
            this.Title = title;
            this.Description = description;
            this.DescriptionPlain = descriptionPlain;
        }

        public string DescriptionPlain { get; set; }
        public int? WorkflowStatusId { get; set; }
        public ObjectTypeEnum ObjectType => ObjectTypeEnum.Lookup;
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedLinkedDomainsAndAreas { get; set; }

        /// <summary>
        /// Custom fields are copied after construction, so they come from this row, not from the
        /// source lookup.
        /// </summary>
        public Lookup ToDatabaseObject()
        {
            var lookup = new Lookup()
            {
                Id = this.Id,
                Title = this.Title,
                Description = this.Description,
                DescriptionPlain = this.DescriptionPlain,
                UpdatedLinkedDomainsAndAreas = this.UpdatedLinkedDomainsAndAreas,
                WorkflowStatusId = this.WorkflowStatusId
            };

            CommonDBSupport.SetCustomFields(lookup, this);

            return lookup;
        }

        int IHistorySaveable.Id => this.Id;
        string IHistorySaveable.Description => Description;
    }
}
