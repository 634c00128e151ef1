/*
 * Links an owner to an object by id and type string. The constructor sets those three values and
 * leaves LinkId at zero until it is assigned.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class DomainAreaLink : IObjectIdAndType
{
    public int LinkId { get; set; }
    public int OwnerId { get; set; }
    public string ObjectType { get; set; }
    public int ObjectId { get; set; }

    public DomainAreaLink(int ownerId, int objectId, string objectType)
    {
        OwnerId = ownerId;
        ObjectId = objectId;
        ObjectType = objectType;
    }
}
