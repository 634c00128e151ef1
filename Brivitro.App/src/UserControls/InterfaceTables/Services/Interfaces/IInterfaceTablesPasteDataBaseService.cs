/*
 * Common base of the paste services, each of which supplies a template string.
 */
namespace Brivitro.App.UserControls.InterfaceTables.Services.Interfaces;

public interface IInterfaceTablesPasteDataBaseService
{
    string GetTemplate();
}
