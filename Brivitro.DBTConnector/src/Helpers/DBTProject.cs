/*
 * Holds target-path from dbt_project.yml, filled by FilesFinder's hyphenated-name deserializer.
 */
namespace Brivitro.DBTConnector.Helpers;

public class DBTProject
{
    public string TargetPath { get; set; }
}
