/*
 * Contract for showing info, error, warning, question and custom message boxes against an
 * IBaseView owner, and for handling an exception with an optional prefix message, returning a
 * HandlingResult.
 */
using System;
using System.Windows.Forms;
using Brivitro.App.Common;
using Brivitro.App.Tools.Exceptions;
using Brivitro.CustomMessageBox;

namespace Brivitro.App.Tools.MessageBoxes;

public interface IGeneralMessageBoxesService
{
    GeneralMessageBoxesHandling.HandlingDialogResult ShowInfo(string message, string title, IBaseView owner);
    GeneralMessageBoxesHandling.HandlingDialogResult ShowError(string message, string title, IBaseView owner);
    GeneralMessageBoxesHandling.HandlingDialogResult ShowWarning(string message, string title, IBaseView owner);
    GeneralMessageBoxesHandling.HandlingDialogResult ShowQuestion(string message, string title, MessageBoxButtons messageBoxButtons, IBaseView owner);
    HandlingResult Handle(Exception exception, string prefixMessage = null, IBaseView owner = null);

    /// <summary>
    /// Every parameter after the icon is optional; numberOfSelectedButton defaults to 1 and owner
    /// may be left null, unlike ShowInfo, ShowError, ShowWarning and ShowQuestion, where owner must
    /// be passed.
    /// </summary>
    GeneralMessageBoxesHandling.HandlingDialogResult ShowCustom(string message, string title, MessageBoxButtons messageBoxButtons, MessageBoxIcon messageBoxIcon,
        string details = null, int numberOfSelectedButton = 1, IBaseView owner = null, string messageSimple = null, MessageBoxParameters parameters = null);
}
