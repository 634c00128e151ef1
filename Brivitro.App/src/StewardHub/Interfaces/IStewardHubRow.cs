/*
 * Extends the base row with object and documentation identities; object type is offered both as a
 * string and as the shared enum, plus a display form.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Interfaces;

public interface IStewardHubRow : IStewardHubBaseRow
{
    int ObjectId { get; }
    string ObjectType { get; }
    SharedObjectTypeEnum.ObjectType ObjectTypeEnum { get; }
    string ObjectSubtype { get; }
    string ObjectTypeToDisplay { get; }
    string ObjectDisplayName { get; }
    int DocumentationId { get; }
    string DocumentationType { get; }
    string DocumentationDisplayName { get; }
}
