using System.Linq;

namespace Brivitro.App.Tools.ObjectDeletion;

/// <summary>
/// Where the object is deleted from
/// </summary>
public enum DeletionSource
{
	/// <summary>
	/// Repository is 0, so a default value means deletion from the repository.
	/// </summary>
	Repository,
	ERD,
	Area
}
