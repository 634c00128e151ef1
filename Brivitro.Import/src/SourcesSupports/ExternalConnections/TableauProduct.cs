namespace Brivitro.Import.SourcesSupports.ExternalConnections
{
    /// <summary>
    /// Which Tableau product a connection reads: Tableau Server installed on premise, or Tableau
    /// Cloud (whose site is part of the address). Stored as an upper-case code.
    /// </summary>
    public static class TableauProduct
    {
        public enum TableauProductEnum
        {
            TableauServerOnPremise,
            TableauCloud
        }

        public static string TypeToString(TableauProductEnum? tableauProduct)
        {
            switch (tableauProduct)
            {
                case TableauProductEnum.TableauServerOnPremise:
                    return "TABLEAU_SERVER_ON_PREMISE";
                case TableauProductEnum.TableauCloud:
                    return "TABLEAU_CLOUD";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Null for an empty or unknown code.
        /// </summary>
        public static TableauProductEnum? StringToType(string tableauProduct)
        {
            switch (tableauProduct?.ToUpperInvariant())
            {
                case "TABLEAU_SERVER_ON_PREMISE":
                    return TableauProductEnum.TableauServerOnPremise;
                case "TABLEAU_CLOUD":
                    return TableauProductEnum.TableauCloud;
                default:
                    return null;
            }
        }
    }
}
