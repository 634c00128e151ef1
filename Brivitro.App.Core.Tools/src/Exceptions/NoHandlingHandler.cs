/*
 * Exception handler that handles nothing: every Handle overload rethrows the exception it is
 * given, so the failure propagates to the caller, and both ShowMessageBox overloads show nothing
 * and return DialogResult.None.
 */
using System;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Shared.Enums.DailogEnums;
using Brivitro.Shared.Tools.Exceptions;

namespace Brivitro.App.Core.Tools.Exceptions
{
	public class NoHandlingHandler : IExceptionHandler, IImportExceptionHandler
	{
		public object Owner { get; }

		public void Handle(Exception ex, string info, object owner)
		{
			throw ex;
		}

		public void Handle(Exception ex, object owner)
		{
			throw ex;
		}

		/// <summary>
		/// Never yields an IHandlingResult; handlingMethod and isRepositoryConnection have no
		/// effect on the outcome.
		/// </summary>
		public IHandlingResult Handle(Exception ex, HandlingMethodEnumeration.HandlingMethod handlingMethod, bool isRepositoryConnection = true, object owner = null)
		{
			throw ex;
		}

		public IHandlingResult Handle(Exception ex, string prefixMessage, string caption,
			IImportProgressManager progressManager, object owner = null)
		{
			throw ex;
		}

		public DialogResultEnum.DialogResult ShowMessageBox(IImportProgressManager progressManager, string message,
			string title, MessageBoxButtonsEnum.MessageBoxButtons buttons,
			MessageBoxIconEnum.MessageBoxIcon icon, string details = null, object owner = null)
		{
			// None is returned whatever buttons are passed, so a caller waiting for OK or Yes sees
			// neither.
			return DialogResultEnum.DialogResult.None;
		}

		public DialogResultEnum.DialogResult ShowMessageBox(string message, string title, MessageBoxButtonsEnum.MessageBoxButtons buttons,
			MessageBoxIconEnum.MessageBoxIcon icon, string details = null, int numberOfSelectedButton = 1, object owner = null)
		{
			// numberOfSelectedButton is ignored too, so the default button never affects the
			// result.
			return DialogResultEnum.DialogResult.None;
		}
	}
}
