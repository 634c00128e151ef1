using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Shared.Enums.DailogEnums;
using Brivitro.Shared.Tools.Exceptions;
using System;

namespace Brivitro.Import.Interfaces;

public interface IImportExceptionHandler
{
	object Owner { get; }

	void Handle(Exception ex, string info, object owner = null);
	/// <summary>
	/// This overload also reports through a progress manager and returns a handling result; the
	/// first overload returns nothing.
	/// </summary>
	IHandlingResult Handle(Exception ex, string prefixMessage, string caption, IImportProgressManager progressManager, object owner = null);

	/// <summary>
	/// numberOfSelectedButton defaults to 1; the progress-manager overload has no such parameter.
	/// Without buttons and icon the message is a warning with an OK button, as the import issue
	/// reports of the readers show it.
	/// </summary>
	DialogResultEnum.DialogResult ShowMessageBox(string message, string title = null, MessageBoxButtonsEnum.MessageBoxButtons buttons = MessageBoxButtonsEnum.MessageBoxButtons.Ok,
		MessageBoxIconEnum.MessageBoxIcon icon = MessageBoxIconEnum.MessageBoxIcon.Warning, string details = null, int numberOfSelectedButton = 1, object owner = null);

	DialogResultEnum.DialogResult ShowMessageBox(IImportProgressManager progressManager, string message, string title = null,
		MessageBoxButtonsEnum.MessageBoxButtons buttons = MessageBoxButtonsEnum.MessageBoxButtons.Ok,
		MessageBoxIconEnum.MessageBoxIcon icon = MessageBoxIconEnum.MessageBoxIcon.Warning, string details = null, object owner = null);
}
