/*
 * Keeps the on/off state of the optional export fields and uses it to decide whether a row's
 * description or title is written out. Callers change the state through SetField, SelectAll and
 * UnselectAll, then call GetDescription or GetTitle for each row. Both return null when their
 * field is unselected.
 */
using Brivitro.Model.Data.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.App.Tools.Export
{
    public class OtherFieldsSupport
    {
        public List<OtherFieldModel> Fields { get; private set; }

        /// <summary>
        /// Every field starts selected. Each enum value appears once, so SetField's First finds
        /// exactly that entry; a field left out of this list makes SetField throw.
        /// </summary>
        public OtherFieldsSupport()
        {
            Fields = new List<OtherFieldModel> {
                new OtherFieldModel(OtherFieldEnum.OtherField.Description, true),
                new OtherFieldModel(OtherFieldEnum.OtherField.Title, true),
                new OtherFieldModel(OtherFieldEnum.OtherField.DataType, true),
                new OtherFieldModel(OtherFieldEnum.OtherField.Nullable, true),
                new OtherFieldModel(OtherFieldEnum.OtherField.Identity, true),
                new OtherFieldModel(OtherFieldEnum.OtherField.DefaultComputed, true),
            };
        }

        /// <summary>
        /// A field missing from the list counts as unselected.
        /// </summary>
        public bool IsSelected(OtherFieldEnum.OtherField field)
        {
            return Fields.Any(x => x.Field == field && x.IsSelected);
        }

        public string GetDescription(IDescription row)
        {
            if (!IsSelected(OtherFieldEnum.OtherField.Description))
                return null;

            return ReplaceCodeBlockWithPre(row.Description);
        }

        public string GetTitle(ITitle row)
        {
            if (!IsSelected(OtherFieldEnum.OtherField.Title))
                return null;

            return row.Title;
        }

        /// <summary>
        /// A null value leaves the field as it is.
        /// </summary>
        public void SetField(OtherFieldEnum.OtherField field, bool? value)
        {
            if (value != null)
                Fields.First(x => x.Field == field).IsSelected = (bool)value;
        }

        public void SelectAll() => Fields?.ForEach(x => x.IsSelected = true);

        public void UnselectAll() => Fields?.ForEach(x => x.IsSelected = false);

        private static string ReplaceCodeBlockWithPre(string description)
        {
            if (string.IsNullOrEmpty(description))
                return description;

            // Each start marker, with its optional language tag, becomes <pre>, and each end
            // marker becomes </pre>, so a tagged code block turns into a plain HTML pre block.
            return Regex.Replace(description, @"<#BRIVITRO_CODE_BLOCK_START#>(<#BRIVITRO_CODE_BLOCK_LANGUAGE=(.*?)#>)?", "<pre>")
                .Replace($"<#BRIVITRO_CODE_BLOCK_END#>", "</pre>");
        }
    }
}
