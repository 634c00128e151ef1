/*
 * Public contract whose ObjectId serializes under the JSON property name object_id.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json
{
	public interface IObject
	{
		[Newtonsoft.Json.JsonProperty("object_id")]
		string ObjectId { get; }
	}
}
