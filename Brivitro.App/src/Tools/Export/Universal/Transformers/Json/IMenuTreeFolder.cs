/*
 * Internal contract exposing an integer Order for menu tree folders.
 */
namespace Brivitro.App.Tools.Export.Universal.Transformers.Json
{
    internal interface IMenuTreeFolder
    {
        int Order { get; }
    }
}
