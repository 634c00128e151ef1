/*
 * Extends the base result with an action result, plus the added and omitted value counts and the
 * synchronization date from linking a column with values.
 */
using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.Data.Base.Commands.Results;
using System;

namespace Brivitro.App.Data.General.Results;

public class LinkColumnWithValuesResultExtended : BaseResult
{
	public ActionResultEnum.ActionResult ActionResult { get; set; }

	/// <summary>
	/// This stays null unless it is set or copied from a link result.
	/// </summary>
	public DateTime? SynchronizationDate { get; set; }

	public int NumberOfOmittedValues { get; set; }

	public int NumberOfAddedValues { get; set; }

	public LinkColumnWithValuesResultExtended() { }

	public LinkColumnWithValuesResultExtended(ActionResultEnum.ActionResult actionResult)
	{
		ActionResult = actionResult;
	}

	/// <summary>
	/// Copies the added and omitted counts and the synchronization date from the given result; a
	/// null result throws NullReferenceException.
	/// </summary>
	public LinkColumnWithValuesResultExtended(ActionResultEnum.ActionResult actionResult, LinkColumnWithValuesResult linkColumnWithValuesResult)
	{
		ActionResult = actionResult;
		NumberOfAddedValues = linkColumnWithValuesResult.NumberOfAddedValues;
		NumberOfOmittedValues = linkColumnWithValuesResult.NumberOfOmittedValues;
		SynchronizationDate = linkColumnWithValuesResult.SynchronizationDate;
	}
}
