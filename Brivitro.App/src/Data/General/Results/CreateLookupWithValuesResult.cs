/*
 * Reports the outcome of creating a lookup with values. It carries an action result, the new
 * lookup id when there is one, and whether values were added, alongside the inherited exception.
 */
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.Data.Base.Commands.Results;
using static Brivitro.App.LoginFormTools.Tools.Enums.ActionResultEnum;

namespace Brivitro.App.Data.General.Results;

public class CreateLookupWithValuesResult : BaseResult
{
	public ActionResult ActionResult { get; set; }
	/// <summary>
	/// This stays null under the constructors that do not take it.
	/// </summary>
	public int? NewLookupId { get; set; }
	public bool ValuesAdded { get; set; }

	public CreateLookupWithValuesResult() { }

	public CreateLookupWithValuesResult(ActionResult actionResult)
	{
		ActionResult = actionResult;
	}

	public CreateLookupWithValuesResult(ActionResult actionResult, bool valuesAdded)
	{
		ActionResult = actionResult;
		ValuesAdded = valuesAdded;
	}

	/// <summary>
	/// This leaves ActionResult at its default value.
	/// </summary>
	public CreateLookupWithValuesResult(int? newLookupId, bool valuesAdded)
	{
		NewLookupId = newLookupId;
		ValuesAdded = valuesAdded;
	}

	public CreateLookupWithValuesResult(ActionResult actionResult, int? newLookupId, bool valuesAdded)
	{
		ActionResult = actionResult;
		NewLookupId = newLookupId;
		ValuesAdded = valuesAdded;
	}
}
