using System.IO;

namespace Brivitro.App.Core.Tools.FilePathProvider
{
	/// <summary>
	/// Supplies paths under one fixed directory instead of asking the user, so file selection never
	/// waits for input.
	/// </summary>
	public class FixedFilePathProvider : IFilePathProvider
	{
		readonly string fileDirectory;

		public string Result { get; private set; }

		public FixedFilePathProvider(string fileDirectory)
		{
			this.fileDirectory = fileDirectory;
		}
		
		/// <summary>
		/// Always reports success and ignores filesFilter; without initialFileName the file gets a
		/// random name in the directory.
		/// </summary>
		public bool GetFilePath(string initialFileName = null, string filesFilter = null)
		{
			Result = Path.Combine(fileDirectory, initialFileName ?? Path.GetRandomFileName());
			return true;
		}
	}
}
