using Brivitro.SapBusinessObjectsConnector.Models.Authentication;
using System.Data.Common;

namespace Brivitro.SapBusinessObjectsConnector;

/// <summary>
/// One logged-on session of the BI platform's RESTful web service and the typed API clients that
/// share it. The connection string holds "url" (the service root, e.g.
/// http://server:6405/biprws), "userName" and "password".
/// </summary>
public class SapBusinessObjectsClient : IDisposable
{
	/// <summary>
	/// Page size used when a list call names none.
	/// </summary>
	public const int DEFAULT_PAGE_LIMIT = 50;

	private const string LOGON_TOKEN_HEADER = "X-SAP-LogonToken";
	private const string DEFAULT_AUTHENTICATION_TYPE = "secEnterprise";

	private readonly HttpClient httpClient;

	public IAuthenticationApi AuthenticationApi { get; }
	public ICmsQueryApi CmsQueryApi { get; }
	public IConnectionsApi ConnectionsApi { get; }
	public IDocumentsApi DocumentsApi { get; }
	public IReportsApi ReportsApi { get; }
	public IUniversesApi UniversesApi { get; }

	private SapBusinessObjectsClient(HttpClient httpClient)
	{
		this.httpClient = httpClient;
		AuthenticationApi = new AuthenticationApiClient(httpClient);
		CmsQueryApi = new CmsQueryApiClient(httpClient);
		ConnectionsApi = new ConnectionsApiClient(httpClient);
		DocumentsApi = new DocumentsApiClient(httpClient);
		ReportsApi = new ReportsApiClient(httpClient);
		UniversesApi = new UniversesApiClient(httpClient);
	}

	/// <summary>
	/// Logs on with the user name and password of the connection string and returns a client whose
	/// requests carry the logon token. The timeout is in seconds. A failed logon throws
	/// ClientApiException.
	/// </summary>
	public static SapBusinessObjectsClient CreateClient(DbConnectionStringBuilder connectionStringBuilder, long timeout,
		HttpMessageHandler? handler = null)
	{
		string url = GetValue(connectionStringBuilder, "url");
		if (string.IsNullOrWhiteSpace(url))
		{
			throw new ArgumentException("The web service address is empty.", nameof(connectionStringBuilder));
		}

		var httpClient = handler == null ? new HttpClient() : new HttpClient(handler);
		// Request paths are relative, so the base address must end with a slash to keep its last
		// segment (e.g. "biprws").
		httpClient.BaseAddress = new Uri(url.EndsWith("/") ? url : url + "/");
		httpClient.Timeout = TimeSpan.FromSeconds(timeout);
		httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

		var client = new SapBusinessObjectsClient(httpClient);
		try
		{
			var authenticationRequest = new AuthenticationRequest(GetValue(connectionStringBuilder, "userName"),
				GetValue(connectionStringBuilder, "password"), DEFAULT_AUTHENTICATION_TYPE);
			AuthenticationResponse? response = client.AuthenticationApi.Authenticate(authenticationRequest)
				.GetAwaiter().GetResult();
			// The service expects the token in double quotes.
			httpClient.DefaultRequestHeaders.Add(LOGON_TOKEN_HEADER, $"\"{response?.Token}\"");
		}
		catch
		{
			client.Dispose();
			throw;
		}
		return client;
	}

	private static string GetValue(DbConnectionStringBuilder connectionStringBuilder, string key)
	{
		return connectionStringBuilder.TryGetValue(key, out var value) ? value?.ToString() : null;
	}

	public void Dispose()
	{
		httpClient.Dispose();
	}
}
