/*
 * Contract for a classification rule, implemented by ClassificationRule: a mask name under one
 * classificator, with five custom field values that GetCustomFieldValue can also read by number.
 */
namespace Brivitro.Model.Data.Classificator
{
    public interface IClassificationRule
    {
        int? Id { get; set; }
        int ClassificatorId { get; set; }
        string MaskName { get; set; }
        string CustomField_1_Value { get; set; }
        string CustomField_2_Value { get; set; }
        string CustomField_3_Value { get; set; }
        string CustomField_4_Value { get; set; }
        string CustomField_5_Value { get; set; }
        string GetCustomFieldValue(int fieldNumber);
    }
}
