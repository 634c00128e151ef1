/*
 * Selectable, titled extended-property contract with settable selection, title and property text.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.App.Tools.ExtendedPropertiesExport;
public interface IExtendedProperty : ISelectableWithTitle
{
    bool IsSelected { get; set; }    
    string Title { get; set; }
    string ExtendedProperty { get; set; }
}
