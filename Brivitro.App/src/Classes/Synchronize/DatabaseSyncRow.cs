/*
 * Carries a documentation's edited values for saving: title, description in two forms, linked
 * domains and areas, default schema and SQL dialect. Its Id and Description are exposed to history
 * saving through IHistorySaveable.
 */
using Brivitro.Data;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Tables;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using Brivitro.DataProcessing.Classes;
using Parsers.Domain;

namespace Brivitro.App.Classes.Synchronize
{
    public class DatabaseSyncRow : BasicRow, IHistorySaveable
    {
        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedLinkedDomainsAndAreas { get; set; }
        public string DescriptionPlain { get; set; }
        public string DefaultSchema { get; set; }
        public SqlLanguage? SqlDialect { get; set; }

        public DatabaseSyncRow(int id, string name, string title, IDomainsAreasLinkSelectable[] domainsAndAreas, string description, string descriptionPlain)
        {
            Id = id;
            Name = name;
            Title = title;
            UpdatedLinkedDomainsAndAreas = domainsAndAreas;
            Description = description;
            this.DescriptionPlain = descriptionPlain;
        }

        /// <summary>
        /// These explicit implementations are visible only when the row is used as
        /// IHistorySaveable. They pass on the Id and Description the row already holds.
        /// </summary>
        int IHistorySaveable.Id => Id;

        string IHistorySaveable.Description => Description;
    }
}
