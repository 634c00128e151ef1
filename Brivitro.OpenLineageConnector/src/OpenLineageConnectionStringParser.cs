/*
 * Turns an OpenLineage namespace and name into connection details. The namespace is parsed as an
 * absolute URI, and its scheme picks a parser from a static table. A namespace that is not a URI,
 * or whose scheme is not listed, falls back to generic details holding the raw namespace and name.
 * Warehouse names are split into database, schema and table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Model.Data.DataLineage;
using Brivitro.OpenLineageConnector.Models;

namespace Brivitro.OpenLineageConnector;

public class OpenLineageConnectionStringParser
{
   public static ConnectionDetails ParseConnectionString(string openLineageNamespace, string openLineageName)
   {
      if (Uri.TryCreate(openLineageNamespace, UriKind.Absolute, out Uri uri))
      {
         if (parsers.TryGetValue(uri.Scheme, out Func<Uri, string, string, ConnectionDetails> parser))
         {
            return parser(uri, openLineageNamespace, openLineageName);
         }
         else
         {
            return ParseDefault(openLineageNamespace, openLineageName);
         }
      }
      else
      {
         return ParseDefault(openLineageNamespace, openLineageName);
      }
   }

   private static ConnectionDetails ParseDefault(string openLineageNamespace, string openLineageName)
   {
      return new ConnectionDetails(openLineageNamespace, openLineageName, null, null);
   }

   private static ConnectionDetails ParseAzureBlobStorage(Uri uri, string openLineageNamespace, string openLineageName)
   {
      string userInfo = uri.UserInfo;
      return new AzureBlobStorageConnectionDetails(uri.Host.Split('.').FirstOrDefault(), userInfo, openLineageName, uri.Scheme);
   }

   private static ConnectionDetails ParseS3(Uri uri, string openLineageNamespace, string openLineageName)
   {
      return new S3StorageConnectionDetails(uri.Host, openLineageName, openLineageNamespace, openLineageName);
   }

   private static ConnectionDetails ParseWarehouse(Uri uri, string openLineageNamespace, string openLineageName)
   {
      string databaseName;
      string schema = string.Empty;
      string tableName;

      // For example, "sales.public.orders" gives database sales, schema public and table orders,
      // while "sales.orders" leaves the schema empty. One part, or four or more, falls back to
      // generic details holding the raw strings.
      var nameParsed = openLineageName.Split(".");
      if (nameParsed.Length == 3)
      {
         databaseName = nameParsed[0];
         schema = nameParsed[1];
         tableName = nameParsed[2];
      }
      else if (nameParsed.Length == 2)
      {
         databaseName = nameParsed[0];
         tableName = nameParsed[1];
      }
      else
      {
         return new ConnectionDetails(openLineageNamespace, openLineageName, null, null);
      }

      // The port is passed as text; without an explicit port, Uri reports -1 for these schemes.
      return new WarehouseConnectionDetails($"{uri.Host}", databaseName, schema ?? string.Empty, tableName, uri.Port.ToString(), uri.Scheme);
   }

   private static readonly Dictionary<string, Func<Uri, string, string, ConnectionDetails>> parsers =
      new() {
         { "wasbs", ParseAzureBlobStorage },
         { "abfss", ParseAzureBlobStorage },
         { "postgres", ParseWarehouse },
         { "cassandra", ParseWarehouse },
         { "oracle", ParseWarehouse },
         { "teradata", ParseWarehouse },
         { "redshift", ParseWarehouse },
         { "s3", ParseS3 },
         { "mysql", ParseWarehouse },
         { "sqlserver", ParseWarehouse }
      };
}
