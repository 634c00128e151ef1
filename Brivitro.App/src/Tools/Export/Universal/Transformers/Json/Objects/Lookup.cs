/*
 * Exports a lookup node. The base class handles the shared fields, and the constructor copies the
 * lookup's values, linked terms and linked columns into part objects. It then lists the
 * custom-field names that those values carry.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.MenuTree;
using Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects;

internal class Lookup : ObjectBase
{
    /// <summary>
    /// Null when the base's model is not an ILookup, which leaves every array below null.
    /// </summary>
    private ILookup ModelAsITable => model as ILookup;

    [JsonProperty("lookup_values")]
    public LookupValue[] LookupValues { get; private set; }

    [JsonProperty("lookup_values_custom_fields")]
    public IList<string> LookupValuesCustomFields { get; private set; }

    [JsonProperty("linked_terms")]
    public LinkedTerm[] LinkedTerms { get; private set; }

    [JsonProperty("linked_columns")]
    public LookupColumn[] LinkedColumns { get; private set; }

    public Lookup(MenuTree.Lookup menuTreeItem) : base(menuTreeItem)
    {
        LookupValues = ModelAsITable?.Values?.Select(x => new LookupValue(x)).ToArray();
        LinkedTerms = ModelAsITable?.LinkedTerms?.Select(x => new LinkedTerm(x)).ToArray();
        LinkedColumns = ModelAsITable?.LinkedColumns?.Select(x => new LookupColumn(x)).ToArray();
        // Must run after LookupValues is assigned, because the names are drawn from the value
        // objects built just above.
        LookupValuesCustomFields = CustomField.GetUniqueNamesWithValue(LookupValues, x => x.model.CustomFields);
    }
}
