/*
 * Object key that pairs an id with a type string, with equality and hashing based on both values.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

public class ObjectIdWithType : ILink, IObjectType
{
    public string ObjectType { get; set; }
    public int ObjectId { get; set; }

    public ObjectIdWithType()
    {
    }

    public ObjectIdWithType(int objectId, string objectType)
    {
        this.ObjectId = objectId;
        this.ObjectType = objectType;
    }

    public ObjectIdWithType(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        this.ObjectId = objectId;

        this.ObjectType = SharedObjectTypeEnum.TypeToString(objectType);
    }

    /// <summary>
    /// The string match is ordinal and case-sensitive. Mutating either property while the object
    /// sits in a hash set or dictionary breaks lookup.
    /// </summary>
    public override bool Equals(object obj)
        => obj is ObjectIdWithType x &&
           ObjectId == x.ObjectId &&
           ObjectType == x.ObjectType;

    /// <summary>
    /// Uses the same two fields as Equals, so equal objects always produce equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
        return HashCode.Combine(ObjectId, ObjectType);
    }
}
