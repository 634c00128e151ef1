/*
 * Exception for a command file whose commands are of another type than the expected one named in
 * the message.
 */
using System;

namespace Brivitro.Scheduler.Exceptions
{
	public class InvalidCommandsTypeException : Exception
	{
		public InvalidCommandsTypeException(string filePath, string expectedCommandsType)
			: base($"The file {filePath} contains commands of different type then expected ({expectedCommandsType})")
		{ }
	}
}
