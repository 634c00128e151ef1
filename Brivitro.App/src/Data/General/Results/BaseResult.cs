/*
 * A base result that holds only an optional exception, set by its caller.
 */
using System;

namespace Brivitro.App.Data.General.Results;

public class BaseResult
{
	public Exception Exception { get; set; }
}
