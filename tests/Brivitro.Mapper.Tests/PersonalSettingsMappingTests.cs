/*
 * Checks the AutoMapper profile for personal settings in both directions: a user connection with
 * its database becomes a PersonalSettingsObject, and UserPersonalSettings becomes a
 * UserConnections entity. Each test builds its mapper from MapperProfile alone, so a map missing
 * from that profile makes AutoMapper throw and the test fail.
 */
using AutoMapper;
using Brivitro.Model.Data.PersonalSettings;
using Brivitro.Model.Data.UserConnections;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Xunit;

namespace Brivitro.Mapper.Tests
{
    public class PersonalSettingsMappingTests
    {
        private static IMapper CreateMapper() =>
            new MapperConfiguration(configuration => configuration.AddProfile<MapperProfile>()).CreateMapper();

        [Fact]
        public void UserConnectionBecomesPersonalSettingsWithItsDocumentationDetails()
        {
            // Only the ids and DatabaseName sit on the connection; Type, Title, Perspective and
            // ImportReportsUsage must be read from the nested Database.
            var userConnection = new UserConnections
            {
                LicenseId = 7,
                DatabaseId = 12,
                DatabaseName = "sales",
                Database = new Databases { Type = "SQLSERVER", Title = "Sales", PerspectiveName = "main", ImportReportsUsage = true }
            };

            PersonalSettingsObject settings = CreateMapper().Map<PersonalSettingsObject>(userConnection);

            Assert.Equal(7, settings.LicenseId);
            Assert.Equal(12, settings.DatabaseId);
            // DatabaseName maps to Name and PerspectiveName to Perspective, names that plain name
            // matching would not pair.
            Assert.Equal("sales", settings.Name);
            Assert.Equal("SQLSERVER", settings.Type);
            Assert.Equal("Sales", settings.Title);
            Assert.Equal("main", settings.Perspective);
            Assert.True(settings.ImportReportsUsage);
        }

        [Fact]
        public void UserSettingsKeepSslPathsAndLeaveFilterToTheCaller()
        {
            var userSettings = new UserPersonalSettings { KeyPath = "k.pem", CertPath = "c.pem", CAPath = "ca.pem", SSLType = "VERIFY", Perspective = "main" };

            UserConnections connection = CreateMapper().Map<UserConnections>(userSettings);

            // The short SSL names map to the Ssl-prefixed entity properties.
            Assert.Equal("k.pem", connection.SslKeyPath);
            Assert.Equal("c.pem", connection.SslCertPath);
            Assert.Equal("ca.pem", connection.SslCaPath);
            Assert.Equal("VERIFY", connection.SslType);
            Assert.Equal("main", connection.PerspectiveName);
            // Filter stays null; this mapping leaves it to the caller to set.
            Assert.Null(connection.Filter);
        }
    }
}
