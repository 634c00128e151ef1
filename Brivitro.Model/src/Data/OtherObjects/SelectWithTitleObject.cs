/*
 * Holds a title and a selection flag; the parameterless constructor leaves Title null and
 * IsSelected false, and the other constructor sets both.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.OtherObjects
{
    /// <summary>
    /// A titled item of a checked list.
    /// </summary>
    public class SelectWithTitleObject : ISelectableWithTitle
    {
        public SelectWithTitleObject()
        {
        }

        public SelectWithTitleObject(string title, bool isSelected)
        {
            Title = title;
            IsSelected = isSelected;
        }

        public string Title { get; set; }

        public bool IsSelected { get; set; }
    }
}
