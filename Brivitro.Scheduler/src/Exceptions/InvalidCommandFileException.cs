/*
 * Exception for a file that could not be parsed as a Brivitro command file.
 */
using System;

namespace Brivitro.Scheduler.Exceptions;

public class InvalidCommandFileException : Exception
{
	public InvalidCommandFileException(string filePath) : base($"The file {filePath} is not a correct Brivitro command file and could not be parsed")
	{ }
}
