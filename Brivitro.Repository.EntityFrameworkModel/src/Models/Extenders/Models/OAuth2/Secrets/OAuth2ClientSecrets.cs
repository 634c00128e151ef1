/*
 * Holds an OAuth2 client ID, client secret and tenant ID as plain strings.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Secrets
{
    public class OAuth2ClientSecrets
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string TenantId { get; set; }
    }
}
