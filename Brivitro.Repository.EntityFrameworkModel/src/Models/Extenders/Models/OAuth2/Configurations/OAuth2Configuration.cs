/*
 * Extends the OAuth2 client ID, secret and tenant fields with an enabled flag.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Secrets;

namespace Brivitro.Repository.EntityFrameworkModel.Models.Extenders.Models.OAuth2.Configurations
{
    public class OAuth2Configuration : OAuth2ClientSecrets
    {
        public bool IsEnabled { get; set; }
    }
}
