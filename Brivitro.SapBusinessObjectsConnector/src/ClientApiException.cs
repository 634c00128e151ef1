/*
 * Carries the HTTP status and, when the error body parsed, the SAP error code; the message prefers
 * the parsed error text over the raw body. FetchAllAsync matches SapErrorCode to stop paging.
 */
using Brivitro.SapBusinessObjectsConnector.Models.Errors;
using System.Net;

namespace Brivitro.SapBusinessObjectsConnector;

public class ClientApiException : Exception
{
	public HttpStatusCode HttpStatusCode { get; }
	public string? SapErrorCode { get; }

	public ClientApiException(string message, HttpStatusCode statusCode, ErrorResponse? errorResponse) : base(errorResponse?.Error?.Message ?? message)
	{
		HttpStatusCode = statusCode;
		if (errorResponse is not null)
		{
			if (errorResponse.Error?.ErrorCode != null)
			{
				SapErrorCode = errorResponse.Error.ErrorCode;
			}
		}
	}
}
