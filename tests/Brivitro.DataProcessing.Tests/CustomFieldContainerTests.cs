/*
 * Gives CustomFieldContainer a set of field definitions and a synchronized object, then checks the
 * values it takes over. The support class is filled directly with the definitions.
 * RetrieveCustomFields reads each defined field from the object by its field name, and values of
 * Definition-type fields are normalised on the way.
 */
using System.Linq;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using Xunit;

namespace Brivitro.DataProcessing.Tests
{
    public class CustomFieldContainerTests
    {
        /// <summary>
        /// The host loads the field definitions from the repository; here they are given directly.
        /// </summary>
        private sealed class LoadedCustomFieldsSupport : BaseCustomFieldsSupport
        {
            public LoadedCustomFieldsSupport(params CustomFieldRowExtended[] fields)
            {
                // Fields is set straight from the arguments, so the definitions are used in the
                // order given.
                Fields = fields.ToList();
            }
        }

        /// <summary>
        /// Builds a definition whose title equals its field name and whose type is stored as the
        /// text form of the enum.
        /// </summary>
        private static CustomFieldRowExtended Field(int id, string fieldName, CustomFieldTypeEnum.CustomFieldType type)
        {
            return new CustomFieldRowExtended(new CustomFieldObject
            {
                CustomFieldId = id,
                FieldName = fieldName,
                Title = fieldName,
                Type = CustomFieldTypeEnum.TypeToString(type)
            });
        }

        [Fact]
        public void SynchronizedValuesAreTakenPerFieldAndDefinitionValuesNormalised()
        {
            var support = new LoadedCustomFieldsSupport(
                Field(1, "field1", CustomFieldTypeEnum.CustomFieldType.Definition),
                Field(2, "field2", CustomFieldTypeEnum.CustomFieldType.Numeric),
                Field(3, "field3", CustomFieldTypeEnum.CustomFieldType.Numeric));
            var synchronizedObject = new ObjectSynchronizationObject();
            // A definition value with a repeated entry and uneven spacing.
            synchronizedObject.SetField("field1", "orders,customers, orders");
            synchronizedObject.SetField("field2", "42");

            var container = new CustomFieldContainer(support);
            container.RetrieveCustomFields(synchronizedObject);

            // "orders,customers, orders" becomes "customers, orders": entries are trimmed, the
            // duplicate is dropped, and the rest are sorted and joined with a comma and a space.
            Assert.Equal("customers, orders", container.GetCustomFieldValue("field1"));
            Assert.Equal("42", container.GetCustomFieldValue("field2"));
            // field3 is defined but never set, so it has no value.
            Assert.Null(container.GetCustomFieldValue("field3"));
        }
    }
}
