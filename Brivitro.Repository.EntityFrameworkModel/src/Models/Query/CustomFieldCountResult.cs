/*
 * Pairs one custom field value with a count for it.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Query
{
    public class CustomFieldCountResult
    {
        public string FieldValue { get; set; }
        public int Count { get; set; }
    }
}
