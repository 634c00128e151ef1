/*
 * Holds a single item read from a response's top-level "data" key.
 */
using Newtonsoft.Json;

namespace Brivitro.Fivetran.Models;

public class BaseNonPaginableModel<T> where T : IFivetranItem
{
	[JsonProperty("data")]
	public T Data { get; set; }
}
