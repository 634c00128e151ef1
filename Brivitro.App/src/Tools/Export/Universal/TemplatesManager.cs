using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Tools.Export.Universal.Storage;

namespace Brivitro.App.Tools.Export.Universal
{
    /// <summary>
    /// Knows where templates are (explorers), which transformer exports a template (by the
    /// transformer name the template gives) and which customizer makes a user's variant of it.
    /// </summary>
    public class TemplatesManager
    {
        private readonly List<ITemplatesExplorer> explorers = new List<ITemplatesExplorer>();
        private readonly Dictionary<string, ITemplateTransformer> transformers = new Dictionary<string, ITemplateTransformer>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, ITemplateCustomizer> customizers = new Dictionary<string, ITemplateCustomizer>(StringComparer.OrdinalIgnoreCase);

        public void RegisterTemplateExplorer(ITemplatesExplorer explorer)
        {
            explorers.Add(explorer);
        }

        public void RegisterTemplateTransformer(string name, ITemplateTransformer transformer)
        {
            transformers[name] = transformer;
        }

        public void RegisterTemplateCustomizer(string name, ITemplateCustomizer customizer)
        {
            customizers[name] = customizer;
        }

        /// <summary>
        /// The templates of all explorers, in the order the explorers were registered. A template
        /// whose transformer is not registered is marked not valid.
        /// </summary>
        public IList<ITemplate> ListTemplates()
        {
            var templates = explorers.SelectMany(explorer => explorer.List()).ToList();
            foreach (var template in templates.Where(t => t.IsValid && GetTransformer(t) == null))
            {
                template.IsValid = false;
                template.ExceptionWhenTemplateIsNotValid = new NotSupportedException($"The template {template.Name} needs the transformer \"{template.TransformerName}\", which this version does not have.");
            }
            return templates;
        }

        public ITemplateTransformer GetTransformer(ITemplate template)
        {
            return template?.TransformerName != null && transformers.TryGetValue(template.TransformerName, out var transformer) ? transformer : null;
        }

        public ITemplateCustomizer GetCustomizer(ITemplate template)
        {
            var name = template?.CustomizerName ?? template?.TransformerName;
            return name != null && customizers.TryGetValue(name, out var customizer) ? customizer : null;
        }

        public bool IsCustomizable(ITemplate template, Type destination)
        {
            return GetCustomizer(template)?.IsCustomizable(template, destination) == true;
        }

        /// <summary>
        /// Exports with the template's transformer; throws NotSupportedException when it has none.
        /// </summary>
        public void Export(ITemplate template, IStorage destination, IProgressTracker progress = null, object options = null)
        {
            var transformer = GetTransformer(template)
                ?? throw new NotSupportedException($"No transformer \"{template?.TransformerName}\" is registered for the template {template?.Name}.");
            transformer.Export(template, destination, progress, options);
        }

        /// <summary>
        /// Makes the user's variant of the template in the destination; returns what the
        /// customizer returns (the new template's name), or null when the template cannot be
        /// customized.
        /// </summary>
        public string Customize(ITemplate template, IStorage destination, object customData = null, Form owner = null)
        {
            var customizer = GetCustomizer(template);
            return customizer != null && customizer.IsCustomizable(template, destination?.GetType())
                ? customizer.Customize(template, destination, customData, owner)
                : null;
        }
    }
}
