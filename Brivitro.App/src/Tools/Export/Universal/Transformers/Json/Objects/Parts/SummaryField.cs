/*
 * Models one field of an object summary for JSON export: a field name paired with a value that
 * turns itself into JSON. SummaryField holds one of several value kinds behind IJsonSerializable
 * and produces the JSON only when Value is read. Plain text, links, lists, custom fields, and
 * linked terms, domains and areas each have their own value class. The custom-field and linked
 * kinds also carry a "_type" constant naming their kind.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    class SummaryField
    {
        /// <summary>
        /// Set once by whichever constructor was used; it is the only source of the field's JSON.
        /// </summary>
        private readonly IJsonSerializable value;

        [JsonProperty("field")]
        public string Field { get; private set; }
        /// <summary>
        /// Computed on every read, so the output reflects the value object's state at serialization
        /// time, not at construction.
        /// </summary>
        [JsonProperty("value")]
        public JToken Value => value.ToJson();

        /// <summary>
        /// Only text is wrapped in a new SummaryFieldValue. The other constructors keep the given
        /// object itself, so items added to an array afterwards still appear in the output.
        /// </summary>
        public SummaryField(string field, string text)
        {
            Field = field;
            value = new SummaryFieldValue(text);
        }
        public SummaryField(string field, SummaryFieldLinkValue link)
        {
            Field = field;
            value = link;
        }
        public SummaryField(string field, SummaryFieldArrayValue array)
        {
            Field = field;
            value = array;
        }
        public SummaryField(string field, SummaryFieldCustomFieldValue customField)
        {
            Field = field;
            value = customField;
        }
        public SummaryField(string field, SummaryFieldLinkedTermsValue linkedTerms)
        {
            Field = field;
            value = linkedTerms;
        }
        public SummaryField(string field, SummaryFieldLinkedDomainsValue linkedDomains)
        {
            Field = field;
            value = linkedDomains;
        }
        public SummaryField(string field, SummaryFieldLinkedAreasValue linkedAreas)
        {
            Field = field;
            value = linkedAreas;
        }
    }
    /// <summary>
    /// Holds text and link items in insertion order and serializes them as one JSON array.
    /// </summary>
    class SummaryFieldArrayValue : IJsonSerializable
    {
        public IList<IJsonSerializable> Items { get; }

        public SummaryFieldArrayValue()
        {
            Items = new List<IJsonSerializable>();
        }

        /// <summary>
        /// Text is wrapped in SummaryFieldValue so that every item shares the IJsonSerializable
        /// type.
        /// </summary>
        public void Add(string text)
        {
            Items.Add(new SummaryFieldValue(text));
        }

        public void Add(SummaryFieldLinkValue link)
        {
            Items.Add(link);
        }

        /// <summary>
        /// For example, after Add("a") and one Add(link) this returns 2.
        /// </summary>
        public int Count()
        {
            return Items.Count;
        }

        /// <summary>
        /// JToken.FromObject serializes each item through its members rather than through the
        /// item's own ToJson.
        /// </summary>
        public JToken ToJson() => JToken.FromObject(Items);
    }
    class SummaryFieldCustomFieldValue : IJsonSerializable
    {
        [JsonProperty("_type")]
        public const string TYPE = "custom_field";

        [JsonProperty("value")]
        public string FieldValue { get;}
        [JsonProperty("type")]
        public string FieldType { get;}

        /// <summary>
        /// Value and type are copied here, with the enum type turned into a string, so later
        /// changes to the source field do not show.
        /// </summary>
        public SummaryFieldCustomFieldValue(App.DataRepository.Models.ICustomField customField)
        {
            FieldValue = customField.Value;
            FieldType = Shared.Enums.CustomFieldTypeEnum.TypeToString(customField.Type);
        }

        public JToken ToJson() => JToken.FromObject(this);
    }
    class SummaryFieldLinkedAreasValue : IJsonSerializable
    {
        [JsonProperty("_type")]
        public const string TYPE = "linked_areas";

        [JsonProperty("linked_areas")]
        public IEnumerable<LinkedArea> FieldValue { get;}

        /// <summary>
        /// The sequence is stored as given; a lazily built one is enumerated only when ToJson runs.
        /// </summary>
        public SummaryFieldLinkedAreasValue(IEnumerable<LinkedArea> linkedTerms)
        {
            FieldValue = linkedTerms;
        }

        public JToken ToJson() => JToken.FromObject(this);
    }

    class SummaryFieldLinkedDomainsValue : IJsonSerializable
    {
        [JsonProperty("_type")]
        public const string TYPE = "linked_domains";

        [JsonProperty("linked_domains")]
        public IEnumerable<LinkedDomain> FieldValue { get; }

        /// <summary>
        /// Same pattern as the linked-areas value: the sequence is kept by reference and read at
        /// serialization.
        /// </summary>
        public SummaryFieldLinkedDomainsValue(IEnumerable<LinkedDomain> linkedTerms)
        {
            FieldValue = linkedTerms;
        }

        public JToken ToJson() => JToken.FromObject(this);
    }
    class SummaryFieldLinkedTermsValue : IJsonSerializable
    {
        [JsonProperty("_type")]
        public const string TYPE = "linked_terms";

        [JsonProperty("linked_terms")]
        public IEnumerable<LinkedTerm> FieldValue { get;}

        /// <summary>
        /// Also keeps the sequence unevaluated until ToJson; an empty sequence serializes as an
        /// empty array.
        /// </summary>
        public SummaryFieldLinkedTermsValue(IEnumerable<LinkedTerm> linkedTerms)
        {
            FieldValue = linkedTerms;
        }

        public JToken ToJson() => JToken.FromObject(this);
    }
}
