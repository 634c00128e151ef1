/*
 * Presents a ProcedureObject row as an IPackage, inheriting all its behaviour from
 * ProcedureLikeBaseObject.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Base;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class Package : ProcedureLikeBaseObject, IPackage
    {
        /// <summary>
        /// Passes repository and row unchanged to the base constructor.
        /// </summary>
        public Package(DbRepository repository, ProcedureObject row) : base(repository, row)
        {
        }
    }
}
