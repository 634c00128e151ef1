/*
 * Holds a procedure's synchronized data: id, title, description with its plain-text form, and the
 * selected domain and area links. It also exposes the id and description to history saving through
 * IHistorySaveable.
 */
using Brivitro.App.Common;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Model.Data.Common;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.Classes.Synchronize
{
    public class ProcedureRow : BasicRow, IHistorySaveable
    {
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedLinkedDomainsAndAreas { get; set; }
        public string DescriptionPlain { get; set; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; set; }
        public int? LinkedSourceId { get; set; }

        public ProcedureRow(int id, string title, IDomainsAreasLinkSelectable[] domainsAndAreas,
            string description, string descriptionPlain)
        {
            Id = id;
            Title = title;
            UpdatedLinkedDomainsAndAreas = domainsAndAreas;
            Description = description;
            DescriptionPlain = descriptionPlain;
        }

        /// <summary>
        /// The explicit members map the history interface onto the row's own Id and Description, so
        /// history reads the same values the row holds.
        /// </summary>
        int IHistorySaveable.Id => Id;
        string IHistorySaveable.Description => Description;
    }
}
