/*
 * Parses a count keyed by an "OBJECT_TYPE:DATABASE_ID" string into the database id, the object
 * type text and the count, and maps the type text to an enum.
 */
using System;
using Brivitro.App.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.App.StewardHub.Models;

public class ObjectsAssignedToCFSummaryRow
{
    public ObjectsAssignedToCFSummaryRow(int count, string objectTypeWithId)
    {
        // For "TABLE:12" this gives ObjectType "TABLE" and DatabaseId 12; a key without exactly
        // one colon throws, and a non-numeric id makes int.Parse throw a FormatException.
        var objTWithId = objectTypeWithId.Split(':');
        if (objTWithId.Length != 2)
        {
            throw new ArgumentOutOfRangeException(nameof(objectTypeWithId), "Object should be in format 'OBJECT_TYPE:DATABASE_ID'");
        }

        DatabaseId = int.Parse(objTWithId[1]);
        ObjectType = objTWithId[0];
        Count = count;
    }

    public int DatabaseId { get; }
    public string ObjectType { get; }
    public int Count { get; }
    
    /// <summary>
    /// Type text the enum does not recognise falls back to Other.
    /// </summary>
    public SharedObjectTypeEnum.ObjectType ObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType) ?? SharedObjectTypeEnum.ObjectType.Other;
}
