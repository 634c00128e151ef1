/*
 * Internal contract for objects that produce a Newtonsoft JToken representation of themselves.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json
{
    internal interface IJsonSerializable
    {
        Newtonsoft.Json.Linq.JToken ToJson();
    }
}
