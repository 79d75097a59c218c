/*
 * An entry action holding a Match, an Else action, a disabled flag, a rule id and a debounce
 * value.
 */
using System;

namespace Zenbeto.HappyHome20.ObjModel
{
	public class ConditionAction : EntryAction
    {
		public Match Match { get; set; }

		public Action Else { get; set; }

		public bool Disabled { get; set; }

		public string RuleID { get; set; }

		public int Debounce { get; set; }
	}
}
