/*
 * Exception for when no lookup with the given id exists in the repository.
 */
using System;

namespace Brivitro.App.Lookups
{
	public class LookupNotFoundException : Exception
	{
		public LookupNotFoundException(int lookupId) : base($"Lookup with id {lookupId} was not found in repository")
		{
		}
	}
}
