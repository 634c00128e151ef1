/*
 * Creates a glossary as a row in the databases table through the unit of work, filling name, type,
 * class and host with a fixed marker, and returns the id the database assigned. Two saves are
 * needed because the final name includes that id, which exists only after the first insert.
 */
using Brivitro.App.Containers.Interfaces;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.Base.Interfaces.Manipulation.Containers;
using Microsoft.EntityFrameworkCore;
using System;

namespace Brivitro.App.Glossaries
{
    public class GlossaryAddingService: IGlossaryAddingService, IContainerAddingService
    {
        private const string NAME = "GLOSSARY";
        private readonly IUnitOfWork unitOfWork;

        public GlossaryAddingService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public int? Add(IContainerData containerData)
        {
            Repository.EntityFrameworkModel.Models.Databases glossary = new Repository.EntityFrameworkModel.Models.Databases
            {
                Title = containerData.Title,
                Name = NAME,
                Type = NAME,
                Class = NAME,
                Host = NAME
            };
            unitOfWork.Database.Insert(glossary);
            unitOfWork.Save();
            // The first save fills DatabaseId, so an id of 7 turns the name into "GLOSSARY7"
            // before the second save stores it.
            glossary.Name = NAME + glossary.DatabaseId.ToString();
            unitOfWork.Database.Update(glossary);
            unitOfWork.Save();
            return glossary.DatabaseId;
        }
    }
}
