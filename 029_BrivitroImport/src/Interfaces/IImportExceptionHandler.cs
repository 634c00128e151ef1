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
	/// </summary>
	DialogResultEnum.DialogResult ShowMessageBox(string message, string title, MessageBoxButtonsEnum.MessageBoxButtons buttons,
		MessageBoxIconEnum.MessageBoxIcon icon, string details = null, int numberOfSelectedButton = 1, object owner = null);

	DialogResultEnum.DialogResult ShowMessageBox(IImportProgressManager progressManager, string message, string title,
		MessageBoxButtonsEnum.MessageBoxButtons buttons,
		MessageBoxIconEnum.MessageBoxIcon icon, string details = null, object owner = null);
}
