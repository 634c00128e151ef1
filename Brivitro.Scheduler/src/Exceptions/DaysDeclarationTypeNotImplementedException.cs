/*
 * Exception for a DaysDeclarationType value that a named method does not handle; its message names
 * both the value and the method.
 */
using Brivitro.Scheduler.Enums;
using System;

namespace Brivitro.Scheduler.Exceptions;

public class DaysDeclarationTypeNotImplementedException : Exception
{
    public DaysDeclarationTypeNotImplementedException(DaysDeclarationType daysDeclarationType, string method)
		: base($"The days declaration type '{daysDeclarationType}' is not declared in the '{method}' method")
	{ }
}
