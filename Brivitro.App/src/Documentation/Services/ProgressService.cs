/*
 * Fetches documentation progress figures from the unit of work's progress repository and picks the
 * query from the requested progress type and object kind. Queries over the whole documentation
 * branch on three cases: everything, tables and columns only, or one custom field. Per-object
 * queries first test the type against the licence validator or the table-like check. Every
 * rejected or empty request returns a new empty list rather than null, so callers can iterate the
 * result without checking it.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using Brivitro.Helpers.Extensions;
using Brivitro.App.Tools;

namespace Brivitro.App.Documentation.Services
{
    public class ProgressService : IProgressService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IDocumentationProgressLicenseValidator licenseValidator;

        public ProgressService(
            IUnitOfWork unitOfWork,
            IDocumentationProgressLicenseValidator licenseValidator)
        {
            this.unitOfWork = unitOfWork;
            this.licenseValidator = licenseValidator;
        }

        public List<ProgressWithIdAndTypeObject> GetDocumentationProgress(
            ProgressTypeModel progressType,
            IEnumerable<SharedObjectTypeEnum.ObjectType> objectTypes)
        {
            // A null progress type or a null or empty type list returns before any query runs.
            if (progressType == null || objectTypes.IsNullOrEmpty())
            {
                return new List<ProgressWithIdAndTypeObject>();
            }

            List<ProgressWithIdAndTypeObject> progress;
            switch (progressType.Type)
            {
                case ProgressTypeEnum.AllDocumentations:
                    progress = unitOfWork.DocumentationProgress.GetProgress(objectTypes);
                    break;
                case ProgressTypeEnum.TablesAndColumns:
                    progress = unitOfWork.DocumentationProgress.GetProgressForTablesViewsAndColumns(objectTypes);
                    break;
                // Any type other than the two above is handled as a custom field query, and
                // FieldName is passed on as it stands.
                default:
                    progress = unitOfWork.DocumentationProgress.GetProgressForCustomField(
                        objectTypes,
                        progressType.FieldName);
                    break;
            }

            return progress;
        }

        public List<ProgressWithIdAndTypeObject> GetTermsProgress(ProgressTypeModel progressType)
        {
            if (progressType == null)
            {
                return new List<ProgressWithIdAndTypeObject>();
            }

            List<ProgressWithIdAndTypeObject> progress;
            switch (progressType.Type)
            {
                case ProgressTypeEnum.AllDocumentations:
                    progress = unitOfWork.DocumentationProgress.GetTermsProgressForAll();
                    break;
                case ProgressTypeEnum.SelectedCustomField:
                    progress = unitOfWork.DocumentationProgress.GetTermsProgressForCF(progressType.FieldName);
                    break;
                // Only these two types query terms. Any other type, such as tables and columns,
                // gives an empty list.
                default:
                    progress = new List<ProgressWithIdAndTypeObject>();
                    break;
            }

            return progress;
        }

        public List<ProgressObject> GetObjectProgress(int id, SharedObjectTypeEnum.ObjectType type)
        {
            // A type the licence does not cover returns an empty list without querying the
            // repository.
            if (!licenseValidator.IsTypeValidForLicense(type))
            {
                return new List<ProgressObject>();
            }

            return unitOfWork.DocumentationProgress.GetObjectProgress(id, type);
        }

        public List<ProgressObject> GetSingleTableViewAndColumnsProgress(int id, SharedObjectTypeEnum.ObjectType type)
        {
            // Only table-like types reach the repository, and no licence check is made on this
            // path.
            if (!SharedObjectTypeEnum.IsTableLikeObject(type))
            {
                return new List<ProgressObject>();
            }

            return unitOfWork.DocumentationProgress.GetSingleTableViewAndColumnsProgress(id, type);
        }

        public List<ProgressObject> GetCustomFieldProgress(int id, SharedObjectTypeEnum.ObjectType type, string fieldName)
        {
            // Both an empty field name and an unlicensed type give an empty list. The field name
            // is tested first.
            if (string.IsNullOrEmpty(fieldName)
                || !licenseValidator.IsTypeValidForLicense(type))
            {
                return new List<ProgressObject>();
            }

            return unitOfWork.DocumentationProgress.GetCustomFieldProgress(id, type, fieldName);
        }
    }
}
