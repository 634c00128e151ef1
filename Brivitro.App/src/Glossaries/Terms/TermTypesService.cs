/*
 * Finds the id of the default term type and creates that type first if it does not exist yet. Any
 * failure along the way yields null.
 */
using Brivitro.App.Data.MetadataServer;

namespace Brivitro.App.Glossaries.Terms
{
    public class TermTypesService
    {
        private readonly IUnitOfWork unitOfWork;

        public TermTypesService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public int? GetDefaultTermTypeId()
        {
            try
            {
                int? defaultTermTypeId = unitOfWork.GlossaryTermTypes.GetDefaultTermTypeId();
                if (defaultTermTypeId != null)
                    return defaultTermTypeId;

                // Inserts the default type and saves it, then reads its id back with the same
                // lookup. A null from that second lookup is returned as it is.
                unitOfWork.GlossaryTermTypes.InsertDefaultTermType();
                unitOfWork.Save();
                return unitOfWork.GlossaryTermTypes.GetDefaultTermTypeId();
            }
            catch
            {
                return null;
            }
        }
    }
}
