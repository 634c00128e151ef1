/*
 * Default day and run counts for the Azure Data Factory and Synapse helpers.
 */
namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Consts
{
    public class DefaultParameters
    {
        public const int DEFAULT_NUMBER_OF_LAST_DAYS = 7;
        public const int DEFAULT_NUMBER_OF_RECENT_RUNS = 7;
    }
}
