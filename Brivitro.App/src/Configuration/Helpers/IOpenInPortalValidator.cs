/*
 * Declares one parameterless check of the open-in-portal key, returning nothing.
 */
namespace Brivitro.App.Configuration.Helpers;

public interface IOpenInPortalValidator
{
    void ValidateOpenInPortalKey();
}
