/*
 * Applies the glossary term links added or removed in the grid rows to the glossary mapping table,
 * then commits them all with one save.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MetadataServer;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Columns.Services
{
    public class ColumnsService
    {
        private readonly IUnitOfWork unitOfWork;

        public ColumnsService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void UpdateTermLinks(ColumnRow[] rows)
        {
            for (int i = 0; i < rows.Length; i++)
            {
                ColumnRow row = rows[i];
                // Each mapping is identified by the parent object's type and id together with the
                // row's element type and id, for both adding and removing.
                string objectType = row.ParentObjectTypeForLinking.TypeToString();
                // Both lists are null when the row has no LinkedTermsDataContainer or the matching
                // set is absent. Such rows add and remove nothing.
                List<int> termsAdded = row.LinkedTermsDataContainer?.LinkedTermsAdded?.ToList();
                List<int> termsDeleted = row.LinkedTermsDataContainer?.LinkedTermsDeleted?.ToList();

                // add glossary mappings
                if (!termsAdded.IsNullOrEmpty())
                {
                    // One mapping is built per added term id, so two added terms on a row give two
                    // mappings that differ only in TermId.
                    unitOfWork.GlossaryMappings.AddGlossaryMappings(
                        termsAdded.Select(x =>
                        new Repository.EntityFrameworkModel.Models.GlossaryMappings()
                        {
                            ObjectId = row.ParentObjectIdForLinking,
                            ObjectType = objectType,
                            ElementId = row.Id,
                            ElementType = row.ElementTypeForLinking.TypeToString(),
                            TermId = x
                        }).ToArray());
                }

                if (!termsDeleted.IsNullOrEmpty())
                {
                    unitOfWork.GlossaryMappings.RemoveGlossaryMappings(
                           objectId: row.ParentObjectIdForLinking,
                           objectType: objectType,
                           elementId: row.Id,
                           elementType: row.ElementTypeForLinking.TypeToString(),
                           termsDeleted);
                }
            }

            // Save runs once after the loop, even when rows is empty.
            unitOfWork.Save();
        }

    }
}
