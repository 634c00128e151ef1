/*
 * Exception for when a connection to the named database cannot be established.
 */
using System;

namespace Brivitro.App.Lookups
{
	public class ConnectionToConnectorNotEstablishedException : Exception
	{
		public ConnectionToConnectorNotEstablishedException(string databaseTitle) : 
			base($"Connection to database {databaseTitle} could not be established")
		{
		}
	}
}
