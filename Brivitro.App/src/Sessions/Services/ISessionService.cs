/*
 * Contract that records a login attempt's outcome as a boolean flag, optionally with a WinForms
 * owner form.
 */
using System.Windows.Forms;

namespace Brivitro.App.Sessions.Services;

public interface ISessionService
{
    bool InsertSessionLog(bool isLoginSuccess, Form owner = null);
}
