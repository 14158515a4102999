using System;
using System.Windows.Forms;

namespace monitoringRules
{
	/// <summary>
	/// Data structure holding information about the notification settings.
	/// </summary>
	public class NotificationSettingsData
	{
		/// <summary>
		/// Compares two id strings of the form "global;dist", each part a comma-separated list,
		/// ignoring order; any other number of ';' parts, or a null part, gives false.
		/// </summary>
		private bool SameIds(string strIds1, string strIds2)
		{
			// splitting the entry-id strings by ';' results in two elements:
			// one for the global entry-ids and one for the distribution list ids
			string[] orig = strIds1.Split(";".ToCharArray());
			string[] realResult = strIds2.Split(";".ToCharArray());

			try
			{
				// A string with no ';', such as the default "", splits into one element, so two
				// empty groups never compare equal.
				if (orig.Length != 2 || realResult.Length != 2) return false;

				string[] origGlobal = orig[0].Split(",".ToCharArray());
				string[] origDist = orig[1].Split(",".ToCharArray());

				string[] realGlobal = realResult[0].Split(",".ToCharArray());
				string[] realDist = realResult[1].Split(",".ToCharArray());

				// first we check if the amount of ids per group is differing
				if (origGlobal.Length != realGlobal.Length || origDist.Length != realDist.Length) return false;

				// after if they do not differ, we need to verify
				// if each id from the orig is contained in
				// the result and vice versa;
				// since both have equal lengths, we only need to check
				// for orig entries in result entries but not vice versa
			
				bool[] usedGlobal = new bool[realGlobal.Length];
				// Each id must match its own entry of the other list, both sides trimmed.
				foreach (string origID in origGlobal)
				{
					// Blank entries, as from "a,,b" or a trailing comma, are skipped but still
					// count toward the length check.
					if (origID.Trim().Length == 0) continue;
					// Whole ids are compared, so "1" does not match "11".
					if (!TakeId(realGlobal, usedGlobal, origID.Trim())) return false;
				}

				bool[] usedDist = new bool[realDist.Length];
				foreach (string origID in origDist)
				{
					if (origID.Trim().Length == 0) continue;
					if (!TakeId(realDist, usedDist, origID.Trim())) return false;
				}
			}
			catch
			{
				// Any exception, including a null input, is treated as not equal.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Marks the first unmarked entry of ids equal to id after trimming; false if none.
		/// </summary>
		private static bool TakeId(string[] ids, bool[] used, string id)
		{
			for (int i = 0; i < ids.Length; i++)
			{
				if (!used[i] && ids[i].Trim() == id)
				{
					used[i] = true;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The parameter hides the field of the same name; "this." selects the stored value.
		/// </summary>
		public bool CompareFailedEmail(string FailEmailGroup)
		{
			return SameIds(this.FailEmailGroup, FailEmailGroup);
		}

		public bool CompareFailedMsg(string FailNetMsgGroup)
		{
			return SameIds(this.FailNetMsgGroup, FailNetMsgGroup);
		}

		public bool CompareFailedSMS(string FailSMSGroup)
		{
			return SameIds(this.FailSMSGroup, FailSMSGroup);
		}

		public bool CompareSuccedEmail(string SuccEmailGroup)
		{
			return SameIds(this.SuccEmailGroup, SuccEmailGroup);
		}

		public bool CompareSuccedMsg(string SuccNetMsgGroup)
		{
			return SameIds(this.SuccNetMsgGroup, SuccNetMsgGroup);
		}

		public bool CompareSuccedSMS(string SuccSMSGroup)
		{
			return SameIds(this.SuccSMSGroup, SuccSMSGroup);
		}


		/* Notify When Check Fails */
		public CheckState NotifyWhenCheckFails = CheckState.Unchecked;
		public CheckState WhenFailSendEmail = CheckState.Unchecked;
		public CheckState WhenFailSendNetMsg = CheckState.Unchecked;
		public CheckState WhenFailSendSMS = CheckState.Unchecked;
		/// <summary>
		/// EmailGroup = id,id,id;id,id,id;id,id
		/// Each id separated with semicolon refers to entry ids, personal distribution lists, and public distribution lists
		/// </summary>
		public string FailEmailGroup = "";
		public string FailNetMsgGroup = "";
		public string FailSMSGroup = "";

		/// <summary>
		/// Works with NotifyFrequency, which is kept as text and not parsed here.
		/// </summary>
		public CheckState FrequencyMode = CheckState.Unchecked;
		public string NotifyFrequency = "";


		/* Notify When Check Succeeds */
		public CheckState NotifyWhenCheckSucc = CheckState.Unchecked;
		public CheckState WhenSuccSendEmail = CheckState.Unchecked;
		public CheckState WhenSuccSendNetMsg = CheckState.Unchecked;
		public CheckState WhenSuccSendSMS = CheckState.Unchecked;
		/// <summary>
		/// SuccEmailGroup = id,id,id;id,id,id;id,id
		/// Each id separated with semicolon refers to entry ids, personal distribution lists, and public distribution lists
		/// </summary>
		public string SuccEmailGroup = "";
		public string SuccNetMsgGroup = "";
		public string SuccSMSGroup = "";


		/* Advanced Fail section */
		public CheckState AdvFailEnabled = CheckState.Unchecked;
		public string AdvFailPath = "";
		public string AdvFailParams = "";


		/* Advanced Success section */
		public CheckState AdvSuccEnabled = CheckState.Unchecked;
		public string AdvSuccPath = "";
		public string AdvSuccParams = "";
	}
}
