using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors
{
    /// <summary>
    /// Picks the regex strategy by engine. SQL Server engines go to the CLR or LIKE processor, and
    /// all others go to the generic brivitro.regex_not form.
    /// </summary>
    public sealed class RegexRuleProcessingDirector : IRegexRuleProcessingDirector
    {
        IRegexRuleProcessor _regexRuleProcessor;
        IRegexRuleForSqlServerProcessor _regexRuleForSqlServerProcessor;

        public RegexRuleProcessingDirector(IRegexRuleProcessor regexRuleProcessor,
                                           IRegexRuleForSqlServerProcessor regexRuleForSqlServerProcessor)
        {
            _regexRuleProcessor = regexRuleProcessor;
            _regexRuleForSqlServerProcessor = regexRuleForSqlServerProcessor;
        }

        public Result<string?> Process(InstanceQueryProcessingDefinitionInfo definitionInfo,
                                      InstanceQueryProcessingOptions options,
                                      bool isSqlServerOrAzure)
        {
            if (isSqlServerOrAzure)
            {
                return _regexRuleForSqlServerProcessor.Process(definitionInfo, options);
            }
            else
            {
                return _regexRuleProcessor.Process(definitionInfo);
            }
        }
    }
}
