using System;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Tools.Export.Universal.Explorers;
using Brivitro.App.Tools.Export.Universal.Storage;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Tools.Export.Universal.Customizers
{
    /// <summary>
    /// Makes a user's variant of a Vue template in a folder: a template.json that points to the
    /// "vue-custom" transformer, and a copy of the files the template offers for customizing
    /// (those under its custom/ folder).
    /// </summary>
    public class VueCustomizer : ITemplateCustomizer
    {
        public const string CUSTOM_FOLDER = "custom/";

        public bool IsCustomizable(ITemplate template, Type destination)
        {
            return template != null && template.IsValid
                && string.Equals(template.TransformerName, "vue", StringComparison.OrdinalIgnoreCase)
                && destination != null && typeof(IStorage).IsAssignableFrom(destination);
        }

        /// <summary>
        /// customData is the new template's name; without one the name is the template's name
        /// followed by " (custom)". Returns the new template's name.
        /// </summary>
        public string Customize(ITemplate template, IStorage destination, object customData = null, Form owner = null)
        {
            ArgumentNullException.ThrowIfNull(template);
            ArgumentNullException.ThrowIfNull(destination);

            var name = customData as string;
            if (string.IsNullOrWhiteSpace(name))
            {
                name = template.Name + " (custom)";
            }

            foreach (var file in template.ListFiles().Where(f => f.StartsWith(CUSTOM_FOLDER, StringComparison.Ordinal)))
            {
                using var input = template.OpenRead(file);
                using var output = destination.OpenWrite(file);
                input.CopyTo(output);
            }

            var manifest = new JObject
            {
                ["name"] = name,
                ["description"] = template.Description,
                ["transformer"] = "vue-custom",
                ["customizer"] = "vue",
                ["version"] = template.Version
            };
            destination.WriteText(LocalTemplate.MANIFEST_FILE_NAME, manifest.ToString());
            return name;
        }
    }
}
