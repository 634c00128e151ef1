/*
 * Saves manual database data as a new Databases record and returns the generated id. Returns null
 * when the container data is not manual database data. The record is saved twice: once to get its
 * id, then again after the id is added to its name.
 */
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;

namespace Brivitro.App.ManualReporting
{
    public class ManualDatabaseAddingService : IManualDatabaseAddingService
    {
        private const string NAME = "MANUAL";
        private readonly IUnitOfWork unitOfWork;

        public ManualDatabaseAddingService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        
        public int? Add(IContainerData containerData)
        {
            ManualDatabaseData manualDatabase = containerData as ManualDatabaseData;
            // A null argument or any other IContainerData type ends here with null, and nothing is
            // written.
            if (manualDatabase == null)
                return null;
            // Host keeps the plain "MANUAL" value, while Name gets the id added after the first
            // save.
            var database = new Brivitro.Repository.EntityFrameworkModel.Models.Databases()
            {
                Title = manualDatabase.Title,
                Class = manualDatabase.Class,
                Type = manualDatabase.Type,
                Name = NAME,
                Host = NAME,
            };
            this.unitOfWork.Database.Insert(database);
            this.unitOfWork.Save();
            // The id is only known after the first Save, so the name is set here. For example, id
            // 42 gives the name MANUAL42.
            database.Name = NAME + database.DatabaseId;
            this.unitOfWork.Database.Update(database);
            this.unitOfWork.Save();
            return database.DatabaseId;
        }
    }
}
