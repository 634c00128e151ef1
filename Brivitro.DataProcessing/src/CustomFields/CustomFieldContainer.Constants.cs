/*
 * Defines an HTML line-break string constant on the custom field container.
 */
namespace Brivitro.DataProcessing.CustomFields
{
    public partial class CustomFieldContainer
    {
        public const string HTML_NEW_LINE_SEPARATOR = "<br/>";
    }
}
