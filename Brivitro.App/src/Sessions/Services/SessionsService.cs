/*
 * Records one login attempt as a row in the sessions table. The row joins the success flag with
 * this machine's IPv4 address, the current license and connection details held in shared static
 * state, and the user's login. The row is written through the injected unit of work, but the
 * license id lookup goes through the unit of work kept in StaticData, which may be null. Any
 * exception goes to the general handler and comes back as false, so callers get a flag instead of
 * a throw.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Net.NetworkInformation;
using System.Net;
using Brivitro.App.Tools;
using System.Net.Http;
using Brivitro.Shared.Enums;
using System.Linq;
using System;
using System.Windows.Forms;

namespace Brivitro.App.Sessions.Services
{
    public class SessionsService : ISessionService
    {
        private readonly IUnitOfWork unitOfWork;

        public SessionsService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns true only when building, inserting and saving the row all finish without an
        /// exception; owner is passed on only to the error handler.
        /// </summary>
        public bool InsertSessionLog(bool isLoginSuccess, Form owner = null)
        {
            try
            {
                DateTime now = DateTime.Now;

                string ipAddress = string.Empty;
                // The address stays empty when no network is available or the host has no IPv4
                // entry; when several exist, the first one DNS returns is used.
                if (NetworkInterface.GetIsNetworkAvailable())
                {
                    var host = Dns.GetHostEntry(Dns.GetHostName());
                    if (host != null)
                    {
                        var ipAddressInternetwork = host?.AddressList.FirstOrDefault(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                        if (ipAddressInternetwork != null)
                        {
                            ipAddress = ipAddressInternetwork.ToString();
                        }
                    }
                }

                // The license start is kept as Unix seconds and turned into a UTC DateTime, so a
                // value of 86400 becomes one day after the epoch, in UTC.
                DateTime? licenseStartUtcDatetime = null;
                if (StaticData.License.Start != null)
                    licenseStartUtcDatetime = DateTimeOffset.FromUnixTimeSeconds(
                       StaticData.License.Start.Value)
                   .UtcDateTime;

                string authentication = null;
                // Authentication stays null when the last connection recorded no type.
                if (LastConnectionInfo.LoginInfo.AuthenticationType != null)
                {
                    authentication = AuthenticationType.GetAuthenticationNameForLogging(
                        AuthenticationType.StringToType(LastConnectionInfo.LoginInfo.AuthenticationType));
                }
                var login = Brivitro.Data.Base.Tools.LoginStrategy.GetUserName();

                // The null-conditional chain yields null when StaticData.UnitOfWork or its License
                // repository is missing, instead of throwing.
                int? licenseId = StaticData.UnitOfWork?.License?.Query()
                    .Where(x => x.Login == login)
                    .Select(x => x.LicenseId)
                    .FirstOrDefault();

                // Datetime, CreationDate and LastModificationDate all take the single local time
                // captured at the start, so they match exactly.
                Brivitro.Repository.EntityFrameworkModel.Models.Sessions sessionsRow = new Brivitro.Repository.EntityFrameworkModel.Models.Sessions
                {
                    Login = login,
                    UserId = licenseId,
                    Datetime = now,
                    Authentication = authentication,
                    Status = isLoginSuccess ? "OK" : "FAIL",
                    RegistrationType = StaticData.LicenseEnum == Brivitro.Data.Commands.Enums.LicenseEnum.Remote
                        ? "ONLINE"
                        : "LOCAL",
                    LicenseType = StaticData.License.Type,
                    RemoteLicenseId = StaticData.License.Id,
                    PackageCode = StaticData.License.PackageCode,
                    PackageName = StaticData.License.PackageName,
                    LicenseStart = licenseStartUtcDatetime,
                    LicenseEnd = StaticData.License.EndUtcDateTime,
                    AccountId = StaticData.License.AccountId,
                    AccountName = StaticData.License.AccountName,
                    Product = "DESKTOP",
                    ProductVersion = ProgramVersion.VersionWithBuild,
                    Host = StaticData.Host,
                    Ip = ipAddress,
                    CreationDate = now,
                    LastModificationDate = now,
                    SourceId = null
                };

                // A failure in Insert or Save is caught below and reported as false.
                unitOfWork.Sessions.Insert(sessionsRow);

                unitOfWork.Save();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting value of the 'sessions' record:",
                    owner);
                return false;
            }

            return true;
        }
    }
}
