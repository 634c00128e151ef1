/*
 * A triple of object type, id and value, held in the three-value base's first, second and third
 * slots. The parameterless constructor leaves them null, zero and null. Each property reads and
 * writes its slot directly.
 */
using Brivitro.Data.Base.Commands.Results.Base;

namespace Brivitro.Data.Base.Commands.Results;

public class ObjectTypeIdValue : ThreeValuesResultBase<string, int, string>
{
    public ObjectTypeIdValue()
    {
    }

    public ObjectTypeIdValue(string objectType, int id, string value)
    {
        ObjectType = objectType;
        Id = id;
        Value = value;
    }

    public string ObjectType
    {
        get => FirstValue;
        set => FirstValue = value;
    }

    public int Id
    {
        get => SecondValue;
        set => SecondValue = value;
    }

    public string Value
    {
        get => ThirdValue;
        set => ThirdValue = value;
    }
}
