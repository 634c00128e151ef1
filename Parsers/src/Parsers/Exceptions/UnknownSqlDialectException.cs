/*
 * Exception signalling a SQL dialect that is not recognized.
 */
using System;

namespace Parsers.Exceptions;

public class UnknownSqlDialectException(string message) : Exception(message)
{
}
