/*
 * Holds one report's data for synchronization and lets history saving read its id and description
 * through IHistorySaveable. It can be built from raw id, title and description values, or from a
 * stored object with custom fields and an external id. The second constructor normalizes the
 * source, type and subtype values, with fallbacks.
 */
using System.Collections.Generic;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.DataProcessing.Classes;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Classes.Synchronize;

public class ReportRow : BasicRow, IHistorySaveable
{
    public string ExternalId { get; set; }

    public string FolderExternalId { get; set; }

    public int DatabaseId { get; set; }

    public string DatabaseTitle { get; set; }

    public string Schema { get; set; }

    public string DescriptionPlain { get; set; }

    public SharedObjectSubtypeEnum.ObjectSubtype Subtype { get; set; }

    public IEnumerable<IDomainsAreasLinkSelectable> UpdatedLinkedDomainsAndAreas { get; set; }

    /// <summary>
    /// Sets only identity and text fields, with the search form of the description going to
    /// DescriptionPlain; the external id, database fields and subtype keep their defaults.
    /// </summary>
    public ReportRow(int id, string title, string description, string descriptionSearch)
    {
        Id = id;
        Title = title;
        Description = description;
        DescriptionPlain = descriptionSearch;
    }

    public ReportRow(ExtendedBaseDataObjectWithCustomFieldsAndExternalId row)
    {
        Id = row.Id;
        Name = row.Name;
        Schema = row.Schema;
        DatabaseId = row.DatabaseId;
        DatabaseTitle = row.DatabaseTitle;
        Title = row.Title;
        // If the source value cannot be mapped to a user type, the row is attributed to the
        // synchronizer.
        Source = UserTypeEnum.ObjectToType(PrepareValue.ToString(row.Source)) ?? UserTypeEnum.UserType.Synchronizer;
        // Falls back to Report when the object type string is not recognized; the Subtype lookup
        // below uses this value, so ObjectType must be assigned first.
        ObjectType = SharedObjectTypeEnum.StringToType(row.ObjectType) ?? SharedObjectTypeEnum.ObjectType.Report;
        // The subtype arrives as a display string and is converted to its stored string form
        // before being looked up within the current object type.
        Subtype = SharedObjectSubtypeEnum.StringToType(ObjectType, SharedObjectSubtypeEnum.DisplayStringToString(PrepareValue.ToString(row.Subtype)));
        ExternalId = row.ExternalId;
    }

    /// <summary>
    /// Explicit implementations forward to the inherited members, so the row can be passed wherever
    /// IHistorySaveable is expected.
    /// </summary>
    int IHistorySaveable.Id => Id;
    string IHistorySaveable.Description => Description;
}
