/*
 * One custom-field search criterion: the field, its optional type, a user-type flag and the words
 * to match.
 */
using Brivitro.Shared.Enums;
namespace Brivitro.Model.Data.Search
{
    public class CustomFieldSearchItem
    {
        public string CustomField { get; set; }
        public CustomFieldTypeEnum.CustomFieldType? CustomFieldType { get; set; }
        public bool IsUserType { get; set; }
        public string[] SearchWords { get; set; }
    }
}
