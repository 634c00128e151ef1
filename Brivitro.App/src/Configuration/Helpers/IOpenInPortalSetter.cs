/*
 * Declares setters for the open-in-portal hint, its enabled state, the portal connection flag and
 * the configuration model.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Configuration.Helpers;

public interface IOpenInPortalSetter
{
    void SetOpenInPortalHint();
    void SetOpenInPortalEnabledDisabled();
    void SetIsPortalConnected(bool isPortalConnected);
    void SetOpenInPortalConfigurationModel(Repository.EntityFrameworkModel.Models.Configuration configuration);
}
