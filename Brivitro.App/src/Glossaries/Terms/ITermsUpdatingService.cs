/*
 * Contract for changing glossary terms: bulk field updates, multi-field updates of one term,
 * reparenting, moving to another glossary, full updates with custom fields, updates from imported
 * descriptions, type changes and title edits.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Glossary;
using Brivitro.App.Tools.CustomFields;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.App.Glossaries.Terms
{
    public interface ITermsUpdatingService
    {
        /// <summary>
        /// Sets one named field to the same untyped value on every listed term.
        /// </summary>
        void BulkUpdateTerms(List<int> ids, object value, string fieldName, Form owner = null);
        /// <summary>
        /// Applies several field name and value pairs to one term.
        /// </summary>
        void BulkUpdateSingleTerm(int id, Dictionary<string, object> keyValuePairs, Form owner = null);
        /// <summary>
        /// This call and the type and title ones report problems through an IExceptionHandler
        /// instead of an owner form.
        /// </summary>
        bool ChangeTermParent(int termId, int? parentTermId, IExceptionHandler exceptionHandler);
        bool MoveEntryToGlossary(int termId, int newGlossaryId, IExceptionHandler exceptionHandler);
        bool UpdateTerm(TermObject termObject, CustomFieldsSupport customFieldsSupport, Form owner = null);
        bool UpdateTermFromImportDescriptions(Term term, Form owner);
        bool UpdateTermsType(IEnumerable<int> termsIds, int newTermTypeId, IExceptionHandler exceptionHandler);
        void UpdateTermTitle(int termId, string title, IExceptionHandler exceptionHandler);
    }
}
