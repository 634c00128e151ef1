/*
 * Reports whether a string parses as a GUID, without throwing.
 */
using System;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Helpers;

public class GuidValidator
{
	public static bool IsGuid(string externalId)
	{
		return Guid.TryParse(externalId, out _);
	}
}
