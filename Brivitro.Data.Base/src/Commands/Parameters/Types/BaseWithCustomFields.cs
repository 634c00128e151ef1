/*
 * Base for command parameter types: it supplies an update id and a name-keyed dictionary of custom
 * field values through ICustomFieldsDataAccess.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Data.Base.Commands.Parameters.Types;

public class BaseWithCustomFields : ICustomFieldsDataAccess
{
    public int UpdateId { get; set; }
    public Dictionary<string, CustomFieldWithValue> CustomFields { get; set; }
}
