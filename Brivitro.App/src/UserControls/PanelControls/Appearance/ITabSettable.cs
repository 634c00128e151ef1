/*
 * Sets a tab from a search result. SetTab takes the type, search words, custom field items and
 * element ids as a params array, so zero ids is allowed. It also clears highlights, forces layout
 * and keeps the last result.
 */
using Brivitro.App.Tools.Search;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.UserControls.PanelControls.Appearance
{
    public interface ITabSettable
    {
        void SetTab(ResultItem row, SharedObjectTypeEnum.ObjectType? type, bool changeTab, string[] searchWords, List<CustomFieldSearchItem> customFieldSearchItems, params int?[] elementId);
        void ClearHighlights(bool keepSearchActive);
        void ForceLayoutChange(bool forceAll = false);
        void SetLastResult(ResultItem result);
    }
}
