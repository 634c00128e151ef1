/*
 * Checks one glossary entry type row and returns a Result holding every failed rule, keyed by the
 * editor control names from Consts. No check stops the others, so one field can collect several
 * messages. For example, a title that repeats another row's title and also equals an object type
 * name gets two title errors.
 */
using Brivitro.App.GlossaryEntriesTypes.Models;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.GlossaryEntriesTypes.Services
{
    public class GlossaryEntryTypeValidator : IGlossaryEntryTypeValidator
    {
        public Result Validate(GlossaryEntryTypeRow type, IEnumerable<GlossaryEntryTypeRow> glossaryEntryTypeRows)
        {
            Result result = Result.Empty();

            if (String.IsNullOrWhiteSpace(type.Title))
            {
                result.AddError(Consts.TITLE_FIELD, Strings.GlossaryEntryTypeValidation_Title_Cant_Be_Empty, ErrorLevel.Error);
            }

            if (String.IsNullOrWhiteSpace(type.ListName))
            {
                result.AddError(Consts.LIST_NAME_FIELD, Strings.GlossaryEntryTypeValidation_List_Name_Not_Empty, ErrorLevel.Error);
            }

            // Leaves out the row being checked (same TypeId) so it does not clash with itself.
            // Rows marked Deleted are also left out, so a name freed in this session can be reused
            // before saving.
            List<GlossaryEntryTypeRow> allEnteries = glossaryEntryTypeRows.Where(x => x.TypeId != type.TypeId)
                .Where(x => x.RowState != Model.Enums.ManagingRowsEnum.ManagingRows.Deleted).ToList();

            // The match ignores case, so "Term" clashes with "term"; another row with a null title
            // never matches.
            if (allEnteries.Any(t => t.Title?.Equals(type.Title, StringComparison.OrdinalIgnoreCase) == true))
            {
                result.AddError(Consts.TITLE_FIELD, Strings.GlossaryEntryTypeValidation_Title_Must_Be_Unique, ErrorLevel.Error);
            }

            if (allEnteries.Any(x => x.ListName?.Equals(type.ListName, StringComparison.OrdinalIgnoreCase) == true))
            {
                result.AddError(Consts.LIST_NAME_FIELD, Strings.GlossaryEntryTypeValidation_List_Name_Must_Be_Unique, ErrorLevel.Error);
            }

            // An IconId of 0 is treated as no icon selected.
            if (type.IconId == 0)
            {
                result.AddError(Consts.ICON_FIELD, Strings.GlossaryEntryTypeValidation_Icon_Must_Be_Selected, ErrorLevel.Error);
            }

            // Neither the title nor the list name may equal a name that SharedObjectTypeEnum
            // recognises as an object type.
            if (SharedObjectTypeEnum.IsTypeName(type.Title))
            {
                result.AddError(Consts.TITLE_FIELD, Strings.GlossaryEntryTypeValidation_Title_Must_Be_Different_From_Object_Type, ErrorLevel.Error);
            }

            if (SharedObjectTypeEnum.IsTypeName(type.ListName))
            {
                result.AddError(Consts.LIST_NAME_FIELD, Strings.GlossaryEntryTypeValidation_List_Name_Must_Be_Different_From_Object_Type, ErrorLevel.Error);
            }

            return result;
        }
    }
}
