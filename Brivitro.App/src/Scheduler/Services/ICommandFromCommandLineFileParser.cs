/*
 * Contract parsing a named file's raw bytes into a repository documentation command that carries a
 * source database.
 */
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;

namespace Brivitro.App.Scheduler.Services;

public interface ICommandFromCommandLineFileParser
{
    RepositoryDocumentationCommandBaseWithSourceDatabase Parse(string filename, byte[] fileContent);
}
