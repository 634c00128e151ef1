namespace Brivitro.Data.Sql.Base.Commands.Common
{
	/// <summary>
	/// How a bulk delete column filters rows: In joins the temporary table of values, Equal
	/// compares with one value.
	/// </summary>
	public enum WhereClauseType
	{
		In,
		Equal
	}
}
