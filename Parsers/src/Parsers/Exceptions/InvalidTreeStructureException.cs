/*
 * Exception for a parse tree whose structure is not the one expected.
 */
using System;

namespace Parsers.Exceptions;

public class InvalidTreeStructureException(string message) : Exception(message)
{
}
