using Newtonsoft.Json.Linq;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// A plain text value of a summary field.
    /// </summary>
    class SummaryFieldValue : IJsonSerializable
    {
        public string Text { get; }

        public SummaryFieldValue(string text)
        {
            Text = text;
        }

        public JToken ToJson() => Text == null ? JValue.CreateNull() : new JValue(Text);
    }
}
