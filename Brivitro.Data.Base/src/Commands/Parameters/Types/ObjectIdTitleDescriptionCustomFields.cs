/*
 * Adds custom field values, keyed by string, to the title, location, type and description fields
 * of ObjectIdTypeTitleDescription.
 */
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectIdTitleDescriptionCustomFields : ObjectIdTypeTitleDescription
    {
        public Dictionary<string, CustomFieldWithValue> CustomFields { get; set; }
        public ObjectIdTitleDescriptionCustomFields()
        {
        }
    }
}
