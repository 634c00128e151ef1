/*
 * Converts between stored codes and the Authority enum for three authority kinds, falls back to
 * AzureCloud, and keeps separate display labels. It works the same way as the audience
 * conversions: StringToType parses, TypeToString formats, and the OrDefault members normalise
 * unknown input.
 */
using Brivitro.Import.Enums;

namespace Brivitro.App.Enums
{
	public static class AuthorityEnum
	{
		public static Authority DefaultAuthority => Authority.AzureCloud;
		public static string DefaultAuthorityString => TypeToString(DefaultAuthority);
		/// <summary>
		/// Unknown, differently cased or null text parses to null and is replaced by AzureCloud, so
		/// "adfs" becomes "AZURE_CLOUD".
		/// </summary>
		public static string StringParsedOrDefault(string authority) => TypeToString(StringToType(authority) ?? DefaultAuthority);
		public static Authority StringToTypeOrDefault(string authority) => StringToType(authority) ?? DefaultAuthority;

		private const string AZURE_CLOUD = "AZURE_CLOUD";
		private const string B2C = "B2C";
		private const string ADFS = "ADFS";
		public static Authority? StringToType(string authority)
		{
			switch(authority)
			{
				case AZURE_CLOUD:
					return Authority.AzureCloud;
				case B2C:
					return Authority.B2C;
				case ADFS:
					return Authority.ADFS;
				default:
					return null;
			}
		}

		public static string TypeToString(Authority? authority)
		{
			if (authority.HasValue)
			{
				switch (authority.Value)
				{
					case Authority.AzureCloud:
						return AZURE_CLOUD;
					case Authority.B2C:
						return B2C;
					case Authority.ADFS:
						return ADFS;
				}
			}

			return null;
		}

		private const string AZURE_CLOUD_DISPLAY_STRING = "Azure Cloud";
		private const string B2C_DISPLAY_STRING = "B2C";
		private const string ADFS_DISPLAY_STRING = "ADFS";
		/// <summary>
		/// Display labels are never parsed back, and null or an unmapped value returns null.
		/// </summary>
		public static string TypeToStringForDisplay(Authority? authority)
		{
			if (authority.HasValue)
			{
				switch (authority.Value)
				{
					case Authority.AzureCloud:
						return AZURE_CLOUD_DISPLAY_STRING;
					case Authority.B2C:
						return B2C_DISPLAY_STRING;
					case Authority.ADFS:
						return ADFS_DISPLAY_STRING;
				}
			}

			return null;
		}
	}
}
