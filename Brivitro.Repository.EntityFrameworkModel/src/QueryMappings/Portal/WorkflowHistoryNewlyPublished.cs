/*
 * Sealed, init-only record of an object's type, id and creation date.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public sealed class WorkflowHistoryNewlyPublished
{
    public string ObjectType { get; init; }
    public int ObjectId { get; init; }

    public DateTime CreationDate { get; init; }
}
