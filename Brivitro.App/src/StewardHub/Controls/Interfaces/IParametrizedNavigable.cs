/*
 * Internal contract for targets that accept an untyped navigation parameter asynchronously.
 */
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Controls.Interfaces;

internal interface IParametrizedNavigable
{
    Task LoadCustomParameterAsync(object parameter);
}
