/*
 * Exception for a command file holding several command types, which the scheduler cannot use.
 */
using System;

namespace Brivitro.Scheduler.Exceptions;

public class MultipleCommandTypesException : Exception
{
	public MultipleCommandTypesException(string filePath) : base($"The file {filePath} contains multiple types of commands and cannot be used in scheduler")
	{ }
}
