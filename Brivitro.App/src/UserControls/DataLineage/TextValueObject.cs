/*
 * Holds one text value of a data-flow element, such as a column name, transformation or error
 * text, either split into name parts or kept whole depending on its type. SetValue parses raw
 * text: column names are split on dots into column, object, schema, database and server, and other
 * types keep the text as Definition. Only the parts go to JSON, while the type and the raw text do
 * not, so FromJson must be told the type. Equality and hashing compare the type plus the parts and
 * ignore the raw text.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Brivitro.App.UserControls.DataLineage
{
    public class TextValueObject : IEquatable<TextValueObject>
    {
        //for deserialization
        [JsonConstructor]
        private TextValueObject() { }

        public TextValueObject(FlowTextValueTypeEnum.FlowTextValueType textValueType)
        {
            this.TextValueType = textValueType;
        }

        public TextValueObject(FlowTextValueTypeEnum.FlowTextValueType textValueType, string valueToParse)
        {
            this.TextValueType = textValueType;
            this.SetValue(valueToParse);
        }

        // Those fields are not serialized
        [JsonIgnore]
        public FlowTextValueTypeEnum.FlowTextValueType TextValueType { get; set; }

        /// <summary>
        /// Raw input kept for ResetValue; since it is not serialized, it is lost after a JSON round
        /// trip.
        /// </summary>
        [JsonIgnore]
        public string TextValue { get; set; }

        public string Definition { get; set; }
        public string Server { get; set; }
        public string Database { get; set; }
        public string Schema { get; set; }
        public string ObjectName { get; set; }
        public string ColumnName { get; set; }

        // This field reverses valueToParse back to original input
        [JsonIgnore]
        public string FullText
        {
            // For a column name with empty Definition, this joins all non-empty parts, e.g. Schema
            // dbo, ObjectName T, ColumnName c gives dbo.T.c.
            get
            {
                switch (this.TextValueType)
                {
                    case FlowTextValueTypeEnum.FlowTextValueType.Transformation:
                    case FlowTextValueTypeEnum.FlowTextValueType.Error:
                        return Definition;
                    case FlowTextValueTypeEnum.FlowTextValueType.ColumnName:
                        return string.IsNullOrEmpty(Definition) ? this.CreateFullName() : Definition;
                    default:
                        return null;
                }
            }
        }

        [JsonIgnore]
        public string ColumnLevelText
        {
            get
            {
                switch (this.TextValueType)
                {
                    case FlowTextValueTypeEnum.FlowTextValueType.Transformation:
                    case FlowTextValueTypeEnum.FlowTextValueType.Error:
                        return Definition;
                    case FlowTextValueTypeEnum.FlowTextValueType.ColumnName:
                        // For dbo.T.c with no Definition this is just c.
                        return string.IsNullOrEmpty(Definition) ? ColumnName : Definition;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Full name without the column part, e.g. dbo.T; null when all four parts are empty.
        /// </summary>
        [JsonIgnore]
        public string ObjectLevelText => this.CreateFullObjectName();

        public string CreateFullName()
        {
            // Empty parts are skipped, so missing levels leave no stray dots.
            var values = (new[] { Server, Database, Schema, ObjectName, ColumnName }).Where(x => !string.IsNullOrEmpty(x));
            if (!values.Any())
                return null;

            return String.Join(".", values);
        }

        public string CreateFullObjectName()
        {
            var values = (new[] { Server, Database, Schema, ObjectName }).Where(x => !string.IsNullOrEmpty(x));
            if (!values.Any())
                return null;

            return String.Join(".", values);
        }

        public static TextValueObject FromJson(string textValueJson, FlowTextValueTypeEnum.FlowTextValueType? flowTextValueType)
        {
            // Without a type the result would be ambiguous, since the type is not in the JSON.
            if (string.IsNullOrEmpty(textValueJson) || !flowTextValueType.HasValue)
                return null;

            var textValue = JsonConvert.DeserializeObject<TextValueObject>(textValueJson);
            textValue.TextValueType = flowTextValueType.Value;
            return textValue;
        }

        public string ToJson()
        {
            // Null parts are omitted, but the empty strings that Clear leaves are still written.
            var settings = new JsonSerializerSettings()
            {
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
                Formatting =  Newtonsoft.Json.Formatting.None,
            };

            return JsonConvert.SerializeObject(this, settings);
        }

        private void Clear()
        {
            // Server is not among the cleared fields; SetValue assigns it only for column names.
            this.Definition = this.Database = this.Schema = this.ObjectName = this.ColumnName = string.Empty;
        }

        public void ResetValue()
        {
            // Re-parses the kept raw text, discarding parts edited since; does nothing when no raw
            // text is held, e.g. after FromJson.
            if (!String.IsNullOrEmpty(TextValue))
            {
                this.SetValue(TextValue);
            }
        }

        public void SetValue(string valueToParse)
        {
            this.Clear();
            TextValue = valueToParse ?? string.Empty;

            switch (this.TextValueType)
            {
                case FlowTextValueTypeEnum.FlowTextValueType.ColumnName:
                    // The text is split on dots and walked from the last part backwards, filling
                    // column, object, schema and database in that order. Any parts left are joined
                    // back in their original order as Server, so a.b.db.dbo.T.c yields Server a.b.
                    var parts = TextValue.Split(".").AsEnumerable().Reverse().GetEnumerator();
                    this.ColumnName = parts.GetCurrentOrDefault(null);
                    this.ObjectName = parts.GetCurrentOrDefault(null);
                    this.Schema = parts.GetCurrentOrDefault(null);
                    this.Database = parts.GetCurrentOrDefault(null);
                    this.Server = String.Join(".", parts.ToIEnumerable().Reverse());
                    break;
                case FlowTextValueTypeEnum.FlowTextValueType.Transformation:
                case FlowTextValueTypeEnum.FlowTextValueType.Error:
                default:
                    // Every type other than a column name keeps the whole text as Definition.
                    Definition = TextValue;
                    break;
            }
        }

        public bool Equals(TextValueObject other)
        {
            if (ReferenceEquals(this, other))
                return true;

            if (other is null)
                return false;


            // TextValue is not compared, so values parsed from different raw text can be equal
            // when their parts match.
            return TextValueType == other.TextValueType &&
                   Definition == other.Definition &&
                   Server == other.Server &&
                   Database == other.Database &&
                   Schema == other.Schema &&
                   ObjectName == other.ObjectName &&
                   ColumnName == other.ColumnName;
        }

        public override bool Equals(object obj)
        {
            TextValueObject textValueObject = obj as TextValueObject;
            return textValueObject != null && Equals(textValueObject);
        }

        public override int GetHashCode()
        {
            // Uses the same fields as Equals, so equal objects hash alike.
            return (TextValueType, Definition, Server, Database, Schema, ObjectName, ColumnName).GetHashCode();
        }
    }
}
