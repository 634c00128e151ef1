/*
 * Inserts or updates user personal settings. A flag decides whether the filter is included, and
 * the caller supplies the exception handler. Both methods return bool.
 */
using System.Data.Common;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.UserConnections;

namespace Brivitro.App.UserConnections.Services;

public interface IUserConnectionsService
{
    bool Insert(UserPersonalSettings settings, bool insertFilter, IExceptionHandler exceptionHandler);
    bool Update(UserPersonalSettings settings, bool updateFilter, IExceptionHandler exceptionHandler);
}
