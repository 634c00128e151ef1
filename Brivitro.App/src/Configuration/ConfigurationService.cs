/*
 * Reads and writes configuration rows through the unit of work, keyed by configuration key
 * strings. SetOpenInPortalConfiguration fills the shared open-in-portal state in a fixed order. It
 * stores the portal URL row first, validates the key, and stores the connection flag. Only then
 * does it derive the enabled flag and the hint, because both read the URL row and the connection
 * flag. The update methods change the value of an existing row or insert a new one, and then save.
 */
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Repository.EntityFrameworkModel;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.Configuration
{
	public class ConfigurationService : IConfigurationService
	{
		private readonly IUnitOfWork unitOfWork;
		private readonly IOpenInPortalSetter openInPortalSetter;
		private readonly IOpenInPortalValidator openInPortalValidate;

		public ConfigurationService(IUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
			this.openInPortalSetter = new OpenInPortalSetter();
			this.openInPortalValidate = new OpenInPortalValidator();
		}

		public void SetOpenInPortalConfiguration()
		{
			openInPortalSetter.SetOpenInPortalConfigurationModel(GetOpenInPortalConfigurationModel());
			openInPortalValidate.ValidateOpenInPortalKey();
			openInPortalSetter.SetIsPortalConnected(GetIsPortalConnected());
			openInPortalSetter.SetOpenInPortalEnabledDisabled();
			openInPortalSetter.SetOpenInPortalHint();
		}

		public void UpdatePortalUrl(string portalUrl)
		{
			// The enabled flag is written only after the URL is stored. A blank URL with no
			// existing row leaves both untouched. A blank URL over an existing row overwrites that
			// row but leaves the enabled flag as it was.
			if (SetPortalUrlString(portalUrl))
			{
				SetPortalUrlEnabled(portalUrl);
			}
		}

		public void UpdateHistoryOfChanges(bool saveEnabled)
		{
			var config = unitOfWork.Configuration.GetConfigurationByKey(ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.HISTORY_OF_CHANGES));
			if (config != null)
			{
				config.Value = saveEnabled ? "ENABLED" : "DISABLED";
			}
			else
			{
				var newConfigRow = new Brivitro.Repository.EntityFrameworkModel.Models.Configuration
				{
					Key = ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.HISTORY_OF_CHANGES),
					Value = saveEnabled ? "ENABLED" : "DISABLED"
				};
				unitOfWork.Configuration.Insert(newConfigRow);
			}
			unitOfWork.Save();
		}

		private Repository.EntityFrameworkModel.Models.Configuration GetOpenInPortalConfigurationModel()
		{
			return unitOfWork.Configuration.GetConfigurationByKey(ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.OPEN_IN_PORTAL_PORTAL_URL));
		}

		private bool GetIsPortalConnected()
		{
			return unitOfWork.Configuration.IsPortalConnected();
		}

		private bool SetPortalUrlString(string portalUrl)
		{
			var config = unitOfWork.Configuration.GetConfigurationByKey(ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.OPEN_IN_PORTAL_PORTAL_URL));
			// Returns false without writing only when there is no row and nothing to store. An
			// existing row is overwritten even with a blank value.
			if (config == null && string.IsNullOrWhiteSpace(portalUrl))
			{
				return false;
			}
			
			if (config != null)
			{
				config.Value = portalUrl;
			}
			else
			{
				var newConfigRow = new Brivitro.Repository.EntityFrameworkModel.Models.Configuration
				{
					Key = ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.OPEN_IN_PORTAL_PORTAL_URL),
					Value = portalUrl
				};
				unitOfWork.Configuration.Insert(newConfigRow);
			}
			unitOfWork.Save();
			return true;
		}

		private bool SetPortalUrlEnabled(string portalUrl)
		{
			if (string.IsNullOrWhiteSpace(portalUrl))
			{
				return false;
			}

			var config = unitOfWork.Configuration.GetConfigurationByKey(ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.PORTAL_URL_ENABLED));
			if (config != null)
			{
				// true.ToString().ToUpper() yields "TRUE".
				config.Value = true.ToString().ToUpper();
			}
			else
			{
				var newConfigRow = new Brivitro.Repository.EntityFrameworkModel.Models.Configuration
				{
					Key = ConfigurationKey.TypeToString(ConfigurationKey.ConfigurationKeyEnum.PORTAL_URL_ENABLED),
					Value = true.ToString().ToUpper()
				};
				unitOfWork.Configuration.Insert(newConfigRow);
			}
			unitOfWork.Save();
			return true;
		}
	}
}
