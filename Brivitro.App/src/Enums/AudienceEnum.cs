/*
 * Translates between stored configuration codes and MSAL's AadAuthorityAudience, and gives each
 * audience a readable label. StringToType and TypeToString are inverses for the four known codes.
 * The OrDefault members replace unknown input with the common audience, so a saved value can be
 * normalised before it is persisted again.
 */
using Microsoft.Identity.Client;

namespace Brivitro.App.Enums
{
	public static class AudienceEnum
	{
		public static AadAuthorityAudience DefaultAudience => AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount;
		public static string DefaultAudienceString => TypeToString(DefaultAudience);

		/// <summary>
		/// Matching is exact and case-sensitive, so "azure_ad_tenant" or null falls to the default
		/// branch and this returns AzureAdAndPersonalMicrosoftAccount.
		/// </summary>
		public static AadAuthorityAudience StringToTypeOrDefault(string audience) => StringToType(audience) ?? DefaultAudience;
		/// <summary>
		/// Parses and then formats again to normalise the value: "AZURE_AD_TENANT" stays
		/// "AZURE_AD_TENANT", while "" or any unrecognised text becomes "AZURE_AD_COMMON".
		/// </summary>
		public static string StringParsedOrDefault(string audience) => TypeToString(StringToType(audience) ?? DefaultAudience);

		private const string AZURE_AD_TENANT = "AZURE_AD_TENANT";
		private const string AZURE_AD_COMMON = "AZURE_AD_COMMON";
		private const string AZURE_AD_ORGANIZATIONS = "AZURE_AD_ORGANIZATIONS";
		private const string AZURE_AD_CONSUMERS = "AZURE_AD_CONSUMERS";

		/// <summary>
		/// Returns null instead of throwing for unknown or null input, so each caller chooses its
		/// own fallback.
		/// </summary>
		public static AadAuthorityAudience? StringToType(string audience)
		{
			switch (audience)
			{
				case AZURE_AD_TENANT:
					return AadAuthorityAudience.AzureAdMyOrg;
				case AZURE_AD_COMMON:
					return AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount;
				case AZURE_AD_ORGANIZATIONS:
					return AadAuthorityAudience.AzureAdMultipleOrgs;
				case AZURE_AD_CONSUMERS:
					return AadAuthorityAudience.PersonalMicrosoftAccount;
				default:
					return null;
			}
		}

		/// <summary>
		/// Null, or any enum value outside the four mapped cases, gives null.
		/// </summary>
		public static string TypeToString(AadAuthorityAudience? audience)
		{
			if (audience.HasValue)
			{
				switch (audience.Value)
				{
					case AadAuthorityAudience.AzureAdMyOrg:
						return AZURE_AD_TENANT;
					case AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount:
						return AZURE_AD_COMMON;
					case AadAuthorityAudience.AzureAdMultipleOrgs:
						return AZURE_AD_ORGANIZATIONS;
					case AadAuthorityAudience.PersonalMicrosoftAccount:
						return AZURE_AD_CONSUMERS;
				}
			}

			return null;
		}

		
		/// <summary>
		/// These labels are returned only by TypeToStringForDisplay and are never parsed back by
		/// StringToType. Each label names the account kind and the authority path segment for that
		/// audience.
		/// </summary>
		private const string AZURE_AD_TENANT_DISPLAY_STRING = "Work or school account in my organization’s Azure AD tenant (https://[instance]/[tenantId]/)";
		private const string AZURE_AD_COMMON_DISPLAY_STRING = "Personal, work or school account in any organization’s Azure AD tenant (https://[instance]/common/)";
		private const string AZURE_AD_ORGANIZATIONS_DISPLAY_STRING = "Work or school account in any organization’s Azure AD tenant (https://[instance]/organizations/)";
		private const string AZURE_AD_CONSUMERS_DISPLAY_STRING = "Personal account (https://[instance]/consumers/)";
		public static string TypeToStringForDisplay(AadAuthorityAudience? audience)
		{
			if (audience.HasValue)
			{
				switch (audience.Value)
				{
					case AadAuthorityAudience.AzureAdMyOrg:
						return AZURE_AD_TENANT_DISPLAY_STRING;
					case AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount:
						return AZURE_AD_COMMON_DISPLAY_STRING;
					case AadAuthorityAudience.AzureAdMultipleOrgs:
						return AZURE_AD_ORGANIZATIONS_DISPLAY_STRING;
					case AadAuthorityAudience.PersonalMicrosoftAccount:
						return AZURE_AD_CONSUMERS_DISPLAY_STRING;
				}
			}

			return null;
		}
	}
}
