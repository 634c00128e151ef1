/*
 * Builds the row for a Tableau source. It stores the login according to the authentication type,
 * then resolves the site name into the site's URL segment, which is kept in Param3. Outside the
 * on-premise product, it signs in with the row's own settings, lists the sites over REST and takes
 * the matching site's contentUrl; any failure falls back to the name.
 */
using Brivitro.DataProcessing.Classes;
using Brivitro.Shared.Enums;
using Brivitro.TableauConnector.Models;
using Brivitro.Import.SourcesSupports.ExternalConnections;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Newtonsoft.Json.Linq;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.App.Classes.Synchronize
{
    public class TableauDatabaseRow : DatabaseRow
    {
        public TableauDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType, string name, string title, string host, string user, string password,
           int? id, string filter, string dbmsVersion, AuthenticationTypeEnum? authentication, TableauProduct.TableauProductEnum? connectionMode, int nodeLimit)
                   : base(databaseType)
        {
            IsValidDatabase = true;
            UseDifferentSchema = null;

            Name = name;
            Title = title;
            Host = host;
            // With a personal access token, the given user value is kept in ServiceName instead of
            // User.
            if (authentication == AuthenticationTypeEnum.TableauPersonalToken)
            {
                ServiceName = user;
            }
            else
            {
                User = user;
            }
            Password = password;
            Id = id;
            Filter.SetRulesFromXml(filter);
            DbmsVersion = dbmsVersion;
            SelectedAuthenticationType = authentication ?? AuthenticationTypeEnum.UsernamePassword;
            Param1 = TableauProduct.TypeToString(connectionMode);
            Param2 = nodeLimit.ToString();
            // This must run after the assignments above, because SetUrl opens its connection from
            // ConnectionStringForGettingDatabasesList, which is built from those settings.
            Param3 = SetUrl(name, connectionMode);
        }

        private string SetUrl(string name, TableauProduct.TableauProductEnum? tableauProduct)
        {
            TableauConnector.TableauConnection connection = null;
            try
            {
                // Tableau Cloud has parameters in url in connection string
                if(tableauProduct == TableauProduct.TableauProductEnum.TableauServerOnPremise || string.IsNullOrEmpty(name))
                {
                    return name;
                }

                connection = Brivitro.TableauConnector.RequestHelper.OpenConnection(ConnectionStringForGettingDatabasesList, false, Brivitro.Import.Tools.SqlCommands.CommandsWithTimeout.Timeout);
                JToken jsonResult = (Brivitro.TableauConnector.RequestHelper.SendRESTGETRequest(connection.Url, "sites", connection.Token))["sites"]["site"];
                // Returns the contentUrl of the first site whose name matches exactly,
                // case-sensitively; with no match, the name itself is kept.
                foreach (var s in jsonResult)
                {
                    if (s["name"].Value<string>() == name)
                    {
                        return s["contentUrl"].Value<string>();
                    }
                }
                return name;
            }
            catch
            {
                return name;
            }
            finally
            {
                // The connection is closed on every path, and an error while closing is ignored.
                if (connection != null)
                {
                    try
                    {
                        new Brivitro.Import.SourcesSupports.ConnectionsSupports.TableauConnectionsSupport().CloseConnection(connection);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
