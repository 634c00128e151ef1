/*
 * Immutable record pairing a color's name and value with an image index.
 */
namespace Brivitro.Helpers.CustomFields
{
    public record CustomFieldColorTypeColor(string Name, string Value, int ImageIndex)
    {
    }
}
