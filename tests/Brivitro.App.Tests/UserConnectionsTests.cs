/*
 * Checks that inserting a user's connection settings through the service interface runs them
 * through the real mapper profile and hands the mapped entity to the unit of work's user
 * connections repository.
 */
using AutoMapper;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.UserConnections.Services;
using Brivitro.Mapper;
using Brivitro.Model.Data.UserConnections;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>Saving a user's connection settings for a documentation.</summary>
    public class UserConnectionsTests
    {
        [Fact]
        public void InsertingSettingsThroughTheServiceInterface_AddsThemToTheRepository()
        {
            // DefaultValue.Mock makes each repository property of the mocked unit of work return
            // its own mock, so UserConnections can be fetched with Mock.Get below and verified
            // without any setup.
            var unitOfWork = new Mock<IUnitOfWork> { DefaultValue = DefaultValue.Mock };
            var mapper = new MapperConfiguration(configuration => configuration.AddProfile<MapperProfile>()).CreateMapper();

            var service = Assert.IsAssignableFrom<IUserConnectionsService>(new UserConnectionsService(unitOfWork.Object, mapper));

            Assert.True(service.Insert(new UserPersonalSettings { LicenseId = 7, DatabaseId = 12 }, false, null));
            Mock.Get(unitOfWork.Object.UserConnections).Verify(x => x.Insert(It.Is<Brivitro.Repository.EntityFrameworkModel.Models.UserConnections>(c => c.LicenseId == 7 && c.DatabaseId == 12)));
        }
    }
}
