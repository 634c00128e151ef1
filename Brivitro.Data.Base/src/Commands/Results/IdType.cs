/*
 * An id paired with an object-type string, both stored in the base's two values. The parameterless
 * constructor leaves Id at zero and ObjectType null.
 */
using Brivitro.Data.Base.Commands.Results.Base;

namespace Brivitro.Data.Base.Commands.Results;

public class IdType : TwoValuesResultBase<int, string>
{
    public IdType()
    {
    }

    public IdType(int id, string objectType)
    {
        Id = id;
        ObjectType = objectType;
    }

    public int Id
    {
        get => FirstValue;
        set => FirstValue = value;
    }

    public string ObjectType
    {
        get => SecondValue;
        set => SecondValue = value;
    }
}
