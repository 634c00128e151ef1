/*
 * GetFilePath reports whether a path was chosen, and Result holds that path.
 */
namespace Brivitro.App.Core.Tools.FilePathProvider
{
	public interface IFilePathProvider
	{
		string Result { get; }
		bool GetFilePath(string initialFileName = null, string filesFilter = null);
	}
}
