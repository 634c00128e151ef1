/*
 * Reads apps, datasets, data connections and app field metadata from the Qlik Sense REST API
 * through one QlikSenseRestClient, and pulls source tables and fields out of app load scripts.
 * Each list reader follows the "next" link of each response page by page, keeps only items that
 * carry the properties it needs, and stops quietly when a request throws. GetFieldsFromScript
 * chains the pieces: it lists apps, fetches each app's script, splits the script into statements
 * with WorkWithScript, then parses each statement with ParseSelectStatement or
 * ParseScriptFromFile. Dispose releases the shared HTTP client.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.QlikSenseConnector.Models.QlikSenseObjects;
using Newtonsoft.Json;
using Qlik.Sense.RestClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Brivitro.QlikSenseConnector.ApiManager
{
    public class QlikSenseApiCaller : IDisposable
    {
        /// <summary>
        /// Shared by every request; it holds the trimmed host URL and sends the API key as a bearer
        /// token.
        /// </summary>
        private readonly QlikSenseRestClient client;
        /// <summary>
        /// Path suffixes appended to host + "/api/v1/" to start a paged listing.
        /// </summary>
        private const string APPSLIST = "items?resourceType=app";
        private const string DATACONNECTIONS = "data-connections";
        private const string DATASETS = "items?resourceType=dataset";
        /// <summary>
        /// Script keywords matched case-sensitively: a LIB CONNECT TO statement sets the source for
        /// the statements that follow it.
        /// </summary>
        private const string LOAD = "LOAD";
        private const string LIBCON = "LIB CONNECT TO";

        public QlikSenseApiCaller(string apiKey, string Host)
        {
            client = new QlikSenseRestClient(apiKey, Host);
        }
        public bool GetStatus()
        {
            return client.GetStatus();
        }
        public AppsList GetApps()
        {
            AppsList Apps = new AppsList { Data = new List<AppItem>() }; // initialize a var for storing the data
            string next = client.host + "/api/v1/" + APPSLIST; // the url for getting the data from the Sense API
            // Loops while a next-page URL remains; on the last page the null-conditional chain
            // below yields null and ends the loop.
            while (!next.IsNullOrEmpty())
            {
                Task<string> json;
                // Any exception from the request ends paging and returns the pages gathered so
                // far; GetStringAsync throws on a non-success status.
                try
                {
                    json = client.GetResponse(next); // GET to the API     
                    json.Wait();
                }
                catch { break; }

                // The same JSON is read twice: here for the items, and below for the paging links.
                AppsList data = JsonConvert.DeserializeObject<AppsList>(json.Result); // map response from the api to list of type AppList
                if (data.Data != null)
                {
                    foreach (var item in data.Data)
                    {
                        // Items without a name or resource attributes are dropped;
                        // GetFieldsFromScript depends on ResourceAttributes being set.
                        if (item.Name != null && item.ResourceAttributes != null)
                            Apps.Data.Add(item);
                    }
                }

                next = JsonConvert.DeserializeObject<ApiLinks>(json.Result)?.Links?.Next?.Href; // get the next url to fetch
            }
            return Apps; // return the data
        }

        /// <summary>
        /// Returns the id of the first script listed for the app, or an empty string when the
        /// request throws.
        /// </summary>
        public string GetScriptId(string AppId)
        {
            string url = client.host + "/api/v1/apps/" + AppId + "/scripts";
            Task<string> response;
            try
            {
                response = client.GetResponse(url);
                response.Wait();
            }
            catch { return ""; }

            return JsonConvert.DeserializeObject<ScriptsList>(response.Result)?.Scripts[0].Id;
        }

        /// <summary>
        /// Needs two requests, the script id lookup and then the script body; an exception in
        /// either yields an empty string.
        /// </summary>
        public string GetScript(string AppId)
        {
            Task<string> response;
            try
            {
                string ScriptId = GetScriptId(AppId);
                string url = $"{client.host}/api/v1/apps/{AppId}/scripts/{ScriptId}";
                response = client.GetResponse(url);
                response.Wait();
            }
            catch { return ""; }

            return JsonConvert.DeserializeObject<ScriptItem>(response.Result).Script;
        }

        /// <summary>
        /// Pages through datasets the same way as GetApps, keeping only items that have both a name
        /// and an id.
        /// </summary>
        public DataSetList GetDataSets()
        {
            DataSetList DataSets = new DataSetList { Data = new List<DataSetItem>() }; // initialize a var for storing the data
            string next = client.host + "/api/v1/" + DATASETS; // the url for getting the data from the Sense API
            while (!next.IsNullOrEmpty())
            {
                Task<string> json;
                try
                {
                    json = client.GetResponse(next); // GET to the API     
                    json.Wait();
                }
                catch { break; }

                DataSetList data = JsonConvert.DeserializeObject<DataSetList>(json.Result); // map response from the api to list of type DataSetList
                if (data.Data != null)
                {
                    foreach (var item in data.Data)
                    {
                        if (item.Name != null && item.Id != null)
                            DataSets.Data.Add(item);
                    }
                }

                next = JsonConvert.DeserializeObject<ApiLinks>(json.Result)?.Links?.Next?.Href; // get the next url to fetch
            }
            return DataSets; // return the data
        }

        /// <summary>
        /// Makes a single request; if it throws, the empty list is returned.
        /// </summary>
        public List<AppFieldClass> GetAppFields(string appId)
        {
            List<AppFieldClass> Fields = new List<AppFieldClass>(); // initialize the data
            string url = client.host + "/api/v1/apps/" + appId + "/data/metadata"; // the url for getting the data from the Sense API
            Task<string> json;
            try
            {
                json = client.GetResponse(url); // GET to the API    
                json.Wait();
            }
            catch { return Fields; }

            List<AppFieldClass> data = JsonConvert.DeserializeObject<AppMetadata>(json.Result).Fields; // get the fields from the response

            // System fields are those whose name starts with "$", so a field like "$Table" is
            // removed.
            data.RemoveAll(x => x.Name.StartsWith("$")); // remove system fields
            Fields = data; // assign it to variable
            return Fields;

        }
        /// <summary>
        /// Unlike GetApps and GetDataSets, a failed page returns at once, so items gathered earlier
        /// never get a ConnectionString.
        /// </summary>
        public Sources GetSources()
        {
            Sources Sources = new Sources { Data = new List<SourceItem>() }; // initialize the var
            string next = client.host + "/api/v1/" + DATACONNECTIONS; // the url for getting the data from the Sense API
            while (!next.IsNullOrEmpty())
            {
                Task<string> json;
                try
                {
                    json = client.GetResponse(next); // GET to the API     
                    json.Wait();
                }
                catch { return Sources; }
                Sources data = JsonConvert.DeserializeObject<Sources>(json.Result); // map response from the api to list of type Sources
                if (data.Data != null)
                {
                    foreach (var item in data.Data)
                    {
                        if (item.Name != null && item.Id != null)
                            Sources.Data.Add(item);
                    }
                }
                next = JsonConvert.DeserializeObject<ApiLinks>(json.Result)?.Links?.Next?.Href; // get the next url to fetch
            }

            // Derives each connection's ConnectionString from its Script text once all pages are
            // in.
            foreach (var item in Sources.Data)
            {
                string connectionString = ParseConnectionString(item.Script);
                item.ConnectionString = connectionString;
            }
            return Sources; // return the data
        }

        /// <summary>
        /// Issues two requests per app to fetch its script; an app whose script cannot be read
        /// contributes no fields.
        /// </summary>
        public List<ScriptFields> GetFieldsFromScript()
        {
            AppsList appsList = GetApps();
            List<ScriptFields> Fields = new List<ScriptFields>();
            foreach (var app in appsList.Data)
            {
                string appScript = GetScript(app.ResourceAttributes.Id);
                List<ScriptSource> sources = new List<ScriptSource>();
                // The flag covers the whole script: if "DirectQuery" appears anywhere, every
                // statement is flagged and skipped below.
                bool directQuery = appScript.Contains("DirectQuery");
                sources.AddRange(WorkWithScript(appScript, directQuery));
                foreach (var source in sources)
                {
                    if (!source.DirectQuery)
                    {
                        // Statements attributed to a LIB CONNECT TO line are parsed as SQL
                        // SELECTs; all others as file loads.
                        if (source.Source.Contains(LIBCON))
                            Fields.AddRange(ParseSelectStatement(source, app.ResourceAttributes.Id));
                        else
                            Fields.AddRange(ParseScriptFromFile(source, app.ResourceAttributes.Id));
                    }
                }

            }
            return Fields;
        }

        public static List<ScriptFields> ParseScriptFromFile(ScriptSource abc, string AppId)
        {
            string[] match = abc.Script.Split(new string[] { "]:", "FROM" }, StringSplitOptions.None);
            List<ScriptFields> fields = new List<ScriptFields>();
            if (match.Length >= 2)
            {
                string tableName = match[0].Replace("[", "").Replace("]", "").Trim();
                // Extract fields by removing "LOAD" and replacing square brackets
                Console.WriteLine(tableName);
                // Only comma pieces starting with LOAD or "[" become fields, so an unbracketed
                // name after the first is skipped; all spaces inside names are removed.
                foreach (var field in match[1].Split(',').Where(field => field.Trim().StartsWith(LOAD) || field.Trim().StartsWith("[")).Select(field => field.Replace(LOAD, "").Replace("[", "").Replace("]", "").Replace(" ", "").Trim()).ToArray())
                {
                    ScriptFields fieldItem = new ScriptFields { Field = field, Table = tableName, Source = abc.Source, DirectQuery = abc.DirectQuery, AppId = AppId };
                    // A field whose name equals the table name is not added.
                    if (fieldItem.Field != fieldItem.Table)
                        fields.Add(fieldItem);
                }
            }
            else
            {
                return fields;
            }

            return fields;
        }

        public static List<ScriptSource> WorkWithScript(string ScriptText, bool directQuery)
        {
            string[] output = FilterStrings(ScriptText.Split(';'));
            string test = "test";
            List<ScriptSource> script = new List<ScriptSource>();
            foreach (var input in output)
            {
                string line = input.Replace("\r", "").Replace("\n", "").Replace("\t", "");
                // Statements starting with "__" or LOAD are skipped entirely.
                if (!line.StartsWith("__") && !line.StartsWith(LOAD))
                {
                    if (line.Contains("lib://"))
                    {
                        Match match = Regex.Match(line, @"lib://DataFiles/(.*?)\]");
                        if (match.Success)
                        {
                            test = match.Groups[1].Value;
                            script.Add(new ScriptSource(line, test, directQuery));
                        }
                    }
                    else if (line.Contains(LIBCON))
                    {
                        // The connect statement itself is not added; it only becomes the source of
                        // later statements.
                        test = line;
                    }
                    else
                    {
                        script.Add(new ScriptSource(line, test, directQuery));
                    }
                }
            }
            // Drops bracket-led statements under a LIB CONNECT TO source, so these never reach
            // ParseSelectStatement.
            script.RemoveAll(f => f.Source.Contains(LIBCON) && f.Script.StartsWith("["));
            return script;
        }

        /// <summary>
        /// Example: "SELECT \"Id\", \"Name\" FROM \"dbo\".\"Cust\" WHERE x=1" gives fields "Id" and
        /// " Name " (not trimmed) and table "dbo.Cust". Text after the first keyword such as WHERE
        /// or JOIN is cut off, then spaces, ';' and quotes are removed.
        /// </summary>
        public static List<ScriptFields> ParseSelectStatement(ScriptSource abc, string AppId)
        {
            string[] sqlSplit = abc.Script.Split(new string[] { "FROM" }, 2, StringSplitOptions.None);
            string[] fields = sqlSplit[0].Replace("SELECT ", "").Replace("\"", "").Split(',');
            string table = Regex.Split(sqlSplit[1], @"\b(WHERE|INNER|LEFT|RIGHT|FULL|CROSS|JOIN|ORDER\s+BY|GROUP\s+BY|HAVING|UNION)\b")[0].Replace(" ", "").Replace(";", "").Replace("\"", "");
            List<ScriptFields> Fields = new List<ScriptFields>();
            foreach (string field in fields)
            {
                var val = new ScriptFields { Field = field, Table = table, Source = abc.Source, DirectQuery = abc.DirectQuery, AppId = AppId };
                Fields.Add(val);
            }
            return Fields;
        }

        /// <summary>
        /// Keeps each piece containing any keyword; matching is ordinal and case-sensitive, so
        /// lowercase "select" is not kept.
        /// </summary>
        public static string[] FilterStrings(string[] inputArray)
        {
            var keywords = new[] { "SELECT", LOAD, "LIB:/", LIBCON, "IMPORT" };
            return inputArray.Where(s => keywords.Any(keyword => s.Contains(keyword))).ToArray();
        }

        public string ParseConnectionString(string script)
        {
            // Example: "CUSTOM CONNECT TO \"abc\";" gives abc; trailing ';' is removed before the
            // quote trim.
            return script.Replace("CUSTOM CONNECT TO ", "").TrimEnd(';').Trim('\"');
        }
        /// <summary>
        /// Disposes the rest client, which disposes its HttpClient; the caller must not be used
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            client.Dispose();
        }
    }
}
