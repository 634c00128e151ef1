/*
 * Control that supplies web link parameters for its object.
 */
using Brivitro.Shared.ObjectTypesSupport;

namespace Brivitro.App.UserControls.Interfaces;

public interface IWebShareableObjectControl
{
    ObjectTypeLinkParameters GetObjectForWeb();
}
