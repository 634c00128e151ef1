/*
 * Reports through IsTenantId whether the inherited TenantId holds a non-empty value.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Configurations
{
    public class OAuth2AzureADConfiguration : OAuth2Configuration
    {
        public bool IsTenantId
        {
            get { return !string.IsNullOrEmpty(TenantId); }
        }
    }
}
