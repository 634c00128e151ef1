using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories;

/// <summary>
/// Data access of ConstraintColumnDB.
/// </summary>
public interface IConstraintColumnDB : IRepository<UniqueConstraintsColumns>
{
}
