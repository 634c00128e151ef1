/*
 * Decides whether an authentication type, given as the shared enum or as its string form, means
 * Windows authentication; the string overload converts first, then applies the enum comparison.
 */
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.Import.Helpers.Authentication
{
	public static class AuthenticationHelper
	{
		public static bool IsWindowsAuthentication(Brivitro.Shared.Enums.AuthenticationType.AuthenticationTypeEnum type)
		{
			return type == AuthenticationType.AuthenticationTypeEnum.Windows;
		}

		public static bool IsWindowsAuthentication(string authenticationType)
			=> IsWindowsAuthentication(AuthenticationType.StringToType(authenticationType));
	}
}
