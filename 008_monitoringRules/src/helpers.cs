/*
 * Holds one check rule's settings as public fields that start empty or Unchecked, using the
 * tri-state Windows Forms CheckState for each option. Only the notification holder has behaviour:
 * each Compare method passes its stored recipient string and a candidate string to the private
 * SameIds helper. The action and reboot holders are plain data with no methods, so callers just
 * set fields before reading them.
 */
using System;
using System.Windows.Forms;

namespace monitoringRules
{
    public class NotificationSettingsData
    {
        /// <summary>
        /// Each string must contain exactly one ';', which splits an e-mail id list from a phone id
        /// list, and each list is comma separated. The result is true when both halves have the
        /// same number of entries and every nonblank trimmed id from the first string appears in
        /// the matching half of the second. For example, "1,2;5" against "2,1;5" is true, while
        /// "1;5" against "1;5;" is false because the second string has three parts.
        /// </summary>
        private bool SameIds(string strIds1, string strIds2)
        {
            string[] strTab1 = strIds1.Split(";".ToCharArray());
            string[] strTab2 = strIds2.Split(";".ToCharArray());
            try
            {
                // An empty string splits into a single part, so it is rejected here as well.
                if (strTab1.Length != 2 || strTab2.Length != 2)
                    return false;
                string[] strTabEm1 = strTab1[0].Split(",".ToCharArray());
                string[] strTabPh1 = strTab1[1].Split(",".ToCharArray());
                string[] strTabEm2 = strTab2[0].Split(",".ToCharArray());
                string[] strTabPh2 = strTab2[1].Split(",".ToCharArray());
                // Without this count check, a short first list would match any longer list that
                // contains its ids.
                if (strTabEm1.Length != strTabEm2.Length || strTabPh1.Length != strTabPh2.Length)
                    return false;

                // Each id is compared with the trimmed entries of the matching list, so "1" is
                // found in "2, 1" but not in "11".
                foreach (string strIdEm1 in strTabEm1)
                    if (strIdEm1.Trim().Length != 0 && !TakeId(strTabEm2, strIdEm1.Trim()))
                        return false;

                foreach (string strIdPh1 in strTabPh1)
                    if (strIdPh1.Trim().Length != 0 && !TakeId(strTabPh2, strIdPh1.Trim()))
                        return false;
            }
            catch
            {
                // Any exception raised during the comparison is returned as a mismatch rather than
                // passed to the caller.
                return false;
            }
            return true;
        }

        // Clears the first entry of ids equal to id after trimming, so each entry matches once.
        private static bool TakeId(string[] ids, string id)
        {
            int i = Array.FindIndex(ids, s => s != null && s.Trim() == id);
            if (i < 0) return false;
            ids[i] = null;
            return true;
        }

        public System.Windows.Forms.CheckState NotifyWhenCheckFails = CheckState.Unchecked;
        public System.Windows.Forms.CheckState WhenFailSendEmail = CheckState.Unchecked;
        public System.Windows.Forms.CheckState WhenFailSendNetMsg = CheckState.Unchecked;
        public System.Windows.Forms.CheckState WhenFailSendSMS = CheckState.Unchecked;
        public string FailEmailGroup = "";
        public string FailNetMsgGroup = "";
        public string FailSMSGroup = "";

        public System.Windows.Forms.CheckState FrequencyMode = CheckState.Unchecked;
        public string NotifyFrequency = "";        

        public System.Windows.Forms.CheckState NotifyWhenCheckSucc = CheckState.Unchecked;
        public System.Windows.Forms.CheckState WhenSuccSendEmail = CheckState.Unchecked;
        public System.Windows.Forms.CheckState WhenSuccSendNetMsg = CheckState.Unchecked;
        public System.Windows.Forms.CheckState WhenSuccSendSMS = CheckState.Unchecked;
        public string SuccEmailGroup = "";
        public string SuccNetMsgGroup = "";
        public string SuccSMSGroup = "";

        public System.Windows.Forms.CheckState AdvFailEnabled = CheckState.Unchecked;
        public string AdvFailPath = "";
        public string AdvFailParams = "";

        public System.Windows.Forms.CheckState AdvSuccEnabled = CheckState.Unchecked;
        public string AdvSuccPath = "";
        public string AdvSuccParams = "";

        /// <summary>
        /// The parameter has the same name as the field, so this. picks the stored value. That
        /// stored value goes first, which makes its ids the ones searched for in the argument.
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

    }

    /// <summary>
    /// The failure side has a frequency string and the recovery side does not.
    /// </summary>
    public class ActionsSettingsData
    {
        public System.Windows.Forms.CheckState RunOnFailure = CheckState.Unchecked;
        public string RunFailureFile = "";
        public string RunFailureParameters = "";
        public string RunFailureFrequency = "";

        public System.Windows.Forms.CheckState RunOnRecovery = CheckState.Unchecked;
        public string RunRecoveryFile = "";
        public string RunRecoveryParameters = "";
    }

    /// <summary>
    /// Machine and service names are kept as raw strings, and no parsing or checking of them
    /// happens here.
    /// </summary>
    public class RebootSettingsData
    {
        public System.Windows.Forms.CheckState RebootCheckedMachine = CheckState.Unchecked;
        public System.Windows.Forms.CheckState RebootMachineEnabled = CheckState.Unchecked;
        public string RebootMachine = "";
        public System.Windows.Forms.CheckState RestartServicesEnabled = CheckState.Unchecked;
        public string ServicesOnMachine = "";
        public string ServicesList = "";

        public bool ServicesListChanged = false;
    }
}
