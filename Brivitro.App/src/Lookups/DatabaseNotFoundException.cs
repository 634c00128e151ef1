/*
 * Exception for when no database with the given id exists in the repository.
 */
using System;

namespace Brivitro.App.Lookups
{
	public class DatabaseNotFoundException : Exception
	{
		public DatabaseNotFoundException(int databaseId) : base($"Database with id {databaseId} was not found in repository")
		{
		}
	}
}
