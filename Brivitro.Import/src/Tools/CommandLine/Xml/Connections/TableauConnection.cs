/*
 * Describes a Tableau connection as XML-serializable settings and converts between those settings,
 * import database rows and connection strings. SetConnection copies a row in and stores the row's
 * encrypted password with IsEncrypted set to true. SetDataInDatabaseRow writes the settings back
 * to a row. GetConnectionString decrypts the password when it is flagged and passes host, site,
 * credentials and the authentication type to the shared connection-string helper. The site travels
 * as Database.Name, and authentication is Token or SQL depending on IsToken.
 */
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums;
using Brivitro.Import.Enums.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Helpers;
using Brivitro.Import.Strategies;
using Brivitro.Import.Tools.CommandLine.Common;
using System;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections;

public class TableauConnection : ConnectionBase
{
    [XmlElement]
    public override int? Timeout { get; set; }
    [XmlElement]
    public string Host { get; set; }
    /// <summary>
    /// Derived from Database.Name, so it is null when Database is null.
    /// </summary>
    [XmlElement]
    public string Site => Database?.Name;
    /// <summary>
    /// Maps the site named "Default" to an empty string, while "Sales" stays "Sales". The check is
    /// case-sensitive, and a null Site stays null.
    /// </summary>
    public string SiteForConnection => "Default".Equals(Site) ? string.Empty : Site;
    [XmlElement]
    public string Username { get; set; }
    [XmlElement]
    public string Token { get; set; }
    [XmlElement]
    public bool IsToken { get; set; }
    [XmlElement]
    public XmlTextObject Password { get; set; }
    [XmlElement]
    public DatabaseModel Database { get; set; }
    public override DatabaseType GetConnectionCommandType()
    {
        return DatabaseType.Tableau;
    }

    public override string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate)
    {
        // A missing password object or value becomes an empty string, not null.
        var decryptedPassword = string.Empty;
        if (Password != null && Password.Value != null)
        {
            if (Password.IsEncrypted)
                decryptedPassword = new Settings.Cryptography.SimpleAES().DecryptString(Password.Value);
            else
                decryptedPassword = Password.Value;
        }
        // The token and the username/password are both passed in either mode. Database gets the
        // raw site name, not SiteForConnection.
        return Brivitro.Import.SourcesSupports.Helpers.Connections.GetConnectionString(new ConnectionStringParameters()
        {
            ApplicationName = StaticDataStrategy.ApplicationName,
            Database = Database?.Name,
            Host = Host,
            Login = Username,
            Password = decryptedPassword,
            AuthenticationType = IsToken ? Shared.Enums.AuthenticationType.AuthenticationTypeEnum.Token : Shared.Enums.AuthenticationType.AuthenticationTypeEnum.SQL,
            IdentifierName = Token,
            WithPooling = withPooling
        }, GetConnectionCommandType());
    }

    public override string GetHost()
    {
        return Host;
    }

    public override string GetDatabase()
    {
        return Database?.Name;
    }

    /// <summary>
    /// Prefers site@host, then login@host when there is no site, then the bare host. For example,
    /// no site, Username "u1" and Host "srv" give "u1@srv".
    /// </summary>
    public override string GetDatabaseFull()
    {
        if (!string.IsNullOrEmpty(Database?.Name))
            return Database?.Name + "@" + GetHost();
        else if(!string.IsNullOrEmpty(GetLogin()))
            return GetLogin() + "@" + GetHost();
        return GetHost();
    }

    public override bool? GetIsWindowsAuthentication()
    {
        return null;
    }

    public override string GetLogin()
    {
        return Username;
    }

    public override string GetPassword()
    {
        // Returns the stored text as it is, which is ciphertext when IsEncrypted is set.
        return Password?.Value;
    }

    public override void SetConnection(LoginInfo loginInfo)
    {
        // Setting up from LoginInfo is rejected for this source type.
        throw new NotSupportedException("Tableau repository is not supported.");
    }

    public override void SetConnection(IImportDatabaseRow databaseRow)
    {
        Host = databaseRow.Host;
        // The row's ServiceName holds the token, matching the reverse mapping in
        // SetDataInDatabaseRow.
        IsToken = databaseRow.SelectedAuthenticationType == Shared.Enums.AuthenticationType.AuthenticationTypeEnum.Token;
        Username = databaseRow.User;
        Token = databaseRow.ServiceName;
        Password = new XmlTextObject(databaseRow.PasswordEncrypted, true);
        // A null HasMultipleSchemas is treated as false.
        Database = new DatabaseModel(databaseRow.Name, databaseRow.HasMultipleSchemas.GetValueOrDefault());
        SetParseSQL(databaseRow);
    }

    public override bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler)
    {
        databaseRow.Host = Host = Host;
        databaseRow.SelectedAuthenticationType = IsToken ? Shared.Enums.AuthenticationType.AuthenticationTypeEnum.Token : Shared.Enums.AuthenticationType.AuthenticationTypeEnum.SQL;
        databaseRow.User = Username;
        databaseRow.ServiceName = Token;
        SetPassword(databaseRow, Password);
        // When Database is null, the row's current UseDifferentSchema is kept, and both flags then
        // end up equal.
        databaseRow.HasMultipleSchemas = Database?.IsMultiple ?? databaseRow.UseDifferentSchema;
        databaseRow.UseDifferentSchema = databaseRow.HasMultipleSchemas;
        databaseRow.Name = Database?.Name;
        // The type comes from GetConnectionCommandType, so TableauReportingConnection writes its
        // own type here.
        databaseRow.Type = GetConnectionCommandType().AsDatabaseType();
        databaseRow.ParseSQL = GetParseSQL();
        // No validation is done, so the result is always true.
        return true;
    }
}
