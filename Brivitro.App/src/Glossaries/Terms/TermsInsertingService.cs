using Brivitro.App.Data.MetadataServer;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;

namespace Brivitro.App.Glossaries.Terms
{
    public class TermsInsertingService: ITermsInsertingService
    {
        private readonly IUnitOfWork unitOfWork;

        public TermsInsertingService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Builds a glossary term in the documentation given by documentationId and saves it.
        /// Returns the new TermId, or null if anything fails.
        /// </summary>
        public int? InsertTerm(int documentationId, int? parentId, string title, int? termTypeId, string description, string descriptionPlain, int workflowStatusId)
        {
            try
            {
                // With no type given, the default term type is looked up and created if missing.
                // If that lookup still gives null, the (int) cast below throws
                // InvalidOperationException, which is caught and returned as null.
                if (!termTypeId.HasValue)
                    termTypeId = new TermTypesService(unitOfWork).GetDefaultTermTypeId();

                GlossaryTerms newTerm = new GlossaryTerms
                {
                    DatabaseId = documentationId,
                    ParentId = parentId,
                    Title = title,
                    TypeId = (int)termTypeId,
                    Description = description,
                    DescriptionPlain = descriptionPlain,
                    DescriptionSearch = descriptionPlain?.ToLower(),
                    WorkflowStatusId = workflowStatusId
                };
                unitOfWork.Term.Insert(newTerm);
                unitOfWork.Save();
                return newTerm.TermId;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Does the same as InsertTerm, but also puts the desktop custom field values on the entity
        /// before the insert, so one Save stores the term and its fields together.
        /// </summary>
        public int? InsertTermWithCustomFields(int documentationId, int? parentId, string title, int? termTypeId, string description, string descriptionPlain, int workflowStatusId, CustomFieldContainer customFields)
        {
            try
            {
                if (!termTypeId.HasValue)
                    termTypeId = new TermTypesService(unitOfWork).GetDefaultTermTypeId();

                GlossaryTerms newTerm = new GlossaryTerms
                {
                    DatabaseId = documentationId,
                    ParentId = parentId,
                    Title = title,
                    TypeId = (int)termTypeId,
                    Description = description,
                    DescriptionPlain = descriptionPlain,
                    DescriptionSearch = descriptionPlain?.ToLower(),
                    WorkflowStatusId = workflowStatusId
                };

                // The copy has to happen before Insert so the values go into the tracked entity.
                Data.MetadataServer.Helpers.DbContextMapperHelper.CopyCFsFromDesktop(newTerm, customFields);

                unitOfWork.Term.Insert(newTerm);
                unitOfWork.Save();
                return newTerm.TermId;
            }
            catch
            {
                return null;
            }
        }
    }
}
