/*
 * Turns an input stream into report data: from a zipped report whose "Report/Layout" entry is read
 * as UTF-16 text, from a plain text stream, or as JSON deserialized into any type. Each method
 * disposes the stream it is given.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Brivitro.MicrosoftModel.PowerBiModel.Models;

namespace Brivitro.MicrosoftModel.PowerBiModel {

	public class PbixExtractor {
		public static PbixReportData GetPbixReportData(Stream stream) {
			using (ZipArchive archive = new ZipArchive(stream)) {
				// GetEntry returns null when the entry is absent, and Open is then called on that
				// null, so the archive must contain this entry.
				var xmlLayout = archive.GetEntry("Report/Layout");

				string layoutString = string.Empty;
				using (StreamReader reader = new StreamReader(xmlLayout.Open(), Encoding.Unicode)) {
					layoutString = reader.ReadToEnd();
				}

				return new PbixReportData(layoutString);
			}
		}

		public static T GetJsonReportData<T>(Stream stream) {
			using (StreamReader reader = new StreamReader(stream)) {
				return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
			}
		}

		public static async Task<PbixReportData> GetXmlReportDataAsync(Stream reportStream) {
			using (StreamReader reader = new StreamReader(reportStream)) {
				return new PbixReportData(await reader.ReadToEndAsync());
			}
		}
	}
}
