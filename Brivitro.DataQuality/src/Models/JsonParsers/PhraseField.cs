/*
 * Holds a single required phrase that is used as a failed-row data field.
 */
using Newtonsoft.Json;

namespace Brivitro.DataQuality.Models.JsonParsers;

public class PhraseField
{
    public required string Phrase { get; init; }
}
