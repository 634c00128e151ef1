/*
 * Plain settings object holding what a connection string needs: server address, credentials,
 * authentication type, SSL paths, MongoDB-style options such as SRV, replica set and
 * authentication database, and custom-connector values. WithDatabase and IsServiceName start as
 * true, every other bool starts as false, and the remaining properties start as null.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport
{
	public class ConnectionStringParameters
	{
		public string ApplicationName { get; set; }
		public string Database { get; set; }
		public string Host { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
		public AuthenticationType.AuthenticationTypeEnum AuthenticationType { get; set; }
		public int? Port { get; set; }
		public string IdentifierName { get; set; }
		/// <summary>
		/// Starts as true, so it is on unless a caller clears it.
		/// </summary>
		public bool WithDatabase { get; set; } = true;
		public bool WithPooling { get; set; }
		public bool IsUnicode { get; set; }
		public bool IsServiceName { get; set; } = true;
		public bool IsDirectConnect { get; set; }
		public bool Encrypt { get; set; }
		public bool TrustServerCertificate { get; set; }
		public string KeyPath { get; set; }
		public string CertPath { get; set; }
		public string CaPath { get; set; }
		public string Cipher { get; set; }
		/// <summary>
		/// Stored together with UserConnectionString, which holds the text of a connection string
		/// given directly.
		/// </summary>
		public bool UseStandardConnectionString { get; set; }
		public string UserConnectionString { get; set; }
		public bool IsSrv { get; set; }
		public string AuthenticationDatabase { get; set; }
		public string ReplicaSet { get; set; }
		public string MultiHost { get; set; }
		public string SSLType { get; set; }
		public string SSLKeyPath { get; set; }
		public string ConnectionRole { get; set; }
		public string Charset { get; set; }

		#region Custom Connectors
		/// <summary>
		/// Ten generic string slots that line up with the Param1 to Param10 columns the update
		/// service copies between rows and records.
		/// </summary>
		public string Param1 { get; set; }
		public string Param2 { get; set; }
		public string Param3 { get; set; }
		public string Param4 { get; set; }
		public string Param5 { get; set; }
		public string Param6 { get; set; }
		public string Param7 { get; set; }
		public string Param8 { get; set; }
		public string Param9 { get; set; }
		public string Param10 { get; set; }
		/// <summary>
		/// Carries SSH settings as one JSON string, matching the SSHConnectionDetailsJson value the
		/// update service stores.
		/// </summary>
		public string SSHConnectionDetailsJson { get; set; }
		#endregion
	}
}
