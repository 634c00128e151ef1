/*
 * Settable data holder pairing a title and an extended property value with a selection flag.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.App.Tools.ExtendedPropertiesExport
{
    public class ExtendedPropertyModel : IExtendedProperty, ISelectableWithTitle
    {
        public bool IsSelected { get; set; }
        public string Title { get; set; }
        public string ExtendedProperty { get; set; }
    }
}
