/*
 * Static helpers that build PostgreSQL text: one quotes object names for use in SQL, the other
 * splits a search-path setting into its schema entries.
 */
using System;
using System.Data.Common;
using System.IO;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.DataSources.Base.Models;
using Npgsql;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Commands;
using Microsoft.VisualBasic.FileIO;
using Brivitro.DataSources.Common.Models;

namespace Brivitro.DataSources.DbConnection.SqlServer.Commands
{
	public static class PostgreSqlCommandsHelper
	{
		/// <summary>
		/// Generates strings that represent name of PostgreSQL object in escaped form depending on quotes. 
		/// </summary>
		public static string GetObjectName(string objectSchema, string objectName)
		{
			// Embedded double quotes are doubled, so schema my"s and name t give "my""s"."t", and
			// an empty schema leaves only the quoted name.
			string escapedName = objectName?.Replace("\"", "\"\"");
			if (!string.IsNullOrEmpty(objectSchema))
			{
				string escapedSchema = objectSchema.Replace("\"", "\"\"");
				return $"\"{escapedSchema}\".\"{escapedName}\"";
			}
			else
			{
				return "\"" + escapedName + "\"";
			}
		}

		public static string[] ParseSearchPath(string searchPath)
		{
			using (TextFieldParser parser = new TextFieldParser(new StringReader(searchPath)))
			{
				parser.TextFieldType = FieldType.Delimited;
				parser.HasFieldsEnclosedInQuotes = true;
				parser.SetDelimiters(",");
				// Only the first line is parsed, and fields may be quoted, so a,"b,c" gives the
				// two fields a and b,c. Input with no data returns null, and a null string makes
				// StringReader throw.
				while (!parser.EndOfData)
				{
					return parser.ReadFields();
				}
			}

			return null;
		}
	}
}
