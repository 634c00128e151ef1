using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ConfigurationAiEngines : IMetadata
    {
        public int ConfigurationAiEngineId { get; set; }
        /// <summary>
        /// 0 - Open AI / 1 - Perplexity AI / 2 - Custom prompts
        /// </summary>
        public string EngineType { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Upper bound on tokens for a generated reply; zero or a negative value is not checked
        /// here.
        /// </summary>
        public int MaxTokens { get; set; }
        /// <summary>
        /// Temperature and the two penalties are passed to the engine as doubles; no range is
        /// enforced in this class.
        /// </summary>
        public double Temperature { get; set; }
        public double FrequencyPenalty { get; set; }
        public double PresencePenalty { get; set; }
        /// <summary>
        /// Stored as plain text in this entity, so anything that reads or logs it handles it as a
        /// secret.
        /// </summary>
        public string AuthenticationToken { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// 0 - Azure / 1 - OpenAI
        /// </summary>
        public string Platform { get; set; }
        /// <summary>
        /// Example: https://resourcename.openai.azure.com
        /// </summary>
        public string Endpoint { get; set; }
        /// <summary>
        /// String passed into the "content" property in the prompt addition to descriptions and keys.
        /// Example: "Document the provided dataset for non-English speaking developers."
        /// </summary>
        public string AdditionalContext { get; set; }
    }
}
