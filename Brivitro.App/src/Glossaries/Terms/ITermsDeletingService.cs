/*
 * Contract for deleting an array of terms, with an optional owner form.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using System.Windows.Forms;

namespace Brivitro.App.Glossaries.Terms;

public interface ITermsDeletingService
{
    bool Delete(Term[] terms, Form owner = null);
}
