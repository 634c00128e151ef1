/*
 * Saves a user's personal connection settings through the unit of work, either as a new
 * UserConnections row or onto the existing row for the same license and database. Both methods
 * pass any exception to the optional handler and return false instead of throwing. They return
 * true only after Save completes.
 */
using AutoMapper;
using System.Linq;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.UserConnections;
using Brivitro.Model.Data.Tools;
using Brivitro.Data.Base.Tools;
using System;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.UserConnections.Services
{
    class UserConnectionsService : IUserConnectionsService
    {
        IMapper mapper;
        private readonly IUnitOfWork unitOfWork;

        public UserConnectionsService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            this.mapper = mapper;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// CreatedBy and ModifiedBy come from the current login, and the explicit Filter assignment
        /// happens only when insertFilter is set.
        /// </summary>
        public bool Insert(UserPersonalSettings settings, bool insertFilter, IExceptionHandler exceptionHandler)
        {
            try
            {
                var userSettings = mapper.Map<Repository.EntityFrameworkModel.Models.UserConnections>(settings);
                userSettings.CreatedBy = LoginStrategy.GetUserName();
                userSettings.ModifiedBy = LoginStrategy.GetUserName();

                if (insertFilter)
                    userSettings.Filter = settings.Filter;

                unitOfWork.UserConnections.Insert(userSettings);
                unitOfWork.Save();
            }
            catch (Exception ex)
            {
                exceptionHandler?.Handle(ex, "Error while inserting user personal settings:");
                return false;
            }
            return true;
        }

        public bool Update(UserPersonalSettings settings, bool updateFilter, IExceptionHandler exceptionHandler)
        {
            try
            {
                // The row is looked up by LicenseId and DatabaseId; with no match, the method
                // returns false without saving.
                var userSettings = unitOfWork.UserConnections.Query().FirstOrDefault(x => x.LicenseId == settings.LicenseId && x.DatabaseId == settings.DatabaseId);
                if (userSettings == null)
                    return false;

                // Maps the settings onto the fetched entity in place rather than creating a new
                // one.
                mapper.Map(settings, userSettings);
                userSettings.ModifiedBy = LoginStrategy.GetUserName();

                // The explicit Filter assignment happens only when updateFilter is set.
                if (updateFilter)
                    userSettings.Filter = settings.Filter;

                unitOfWork.UserConnections.Update(userSettings);
                unitOfWork.Save();
            }
            catch (Exception ex)
            {
                exceptionHandler?.Handle(ex, "Error while updating user personal settings:");
                return false;
            }
            return true;
        }
    }
}
