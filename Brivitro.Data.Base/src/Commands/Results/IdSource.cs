/*
 * Result of an id lookup. Id and IsFromCurrentDatabase live in the base's first and second values,
 * while RelationGroupId is a separate property; the constructor sets all three.
 */
using Brivitro.Data.Base.Commands.Results.Base;

namespace Brivitro.Data.Base.Commands.Results;

public class IdSource : TwoValuesResultBase<int?, bool>
{
    public IdSource(int? id, bool isFromCurrentDatabase, int? relationGroupId) : base()
    {
        Id = id;
        IsFromCurrentDatabase = isFromCurrentDatabase;
        RelationGroupId = relationGroupId;
    }

    public int? Id { get => FirstValue; set => FirstValue = value; }
    public bool IsFromCurrentDatabase { get => SecondValue; set => SecondValue = value; }
    public int? RelationGroupId { get; set; }
}
