/*
 * Writes an external id into one ignored-object record that matches on name, schema, object type
 * and database and has no external id yet, then saves it. A null schema and an empty schema count
 * as equal.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.Helpers.Extensions;
using System.Linq;

namespace Brivitro.App.IgnoredObjects {
	public class IgnoredObjectsExternalIdService {
		private readonly IUnitOfWork unitOfWork;

		public IgnoredObjectsExternalIdService(IUnitOfWork unitOfWork) {
			this.unitOfWork = unitOfWork;
		}
		public void SetEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType) {
			var ignored = unitOfWork.IgnoredObjects.Query()
				.Where(ign =>
					ign.Name == name &&
					(ign.Schema ?? "") == (schema ?? "") &&
					ign.ObjectType == objectType &&
					ign.DatabaseId == databaseId &&
					ign.ExternalId == null)
				.Take(2)
				.ToList();
			// Take(2) is enough to tell one match from several: if there is no match or more than
			// one, nothing is written.
			if (ignored.IsNullOrEmpty() || ignored.Count > 1) {
				return;
			}
			var foundIgnored = ignored[0];
			foundIgnored.ExternalId = externalId;
			unitOfWork.IgnoredObjects.Update(foundIgnored);
			unitOfWork.Save();
		}
	}
}
