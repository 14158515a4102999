/*
 * Part of the properties dialog that handles the proxy login settings. Any edit to the login
 * checkbox, user name or password enables the Apply button. Toggling the login checkbox switches
 * the user name and password fields, their labels and the allowed-users list on or off, and
 * recolours the fields to match.
 */
#pragma warning disable 1591
using System;
using System.Drawing;
using System.Windows.Forms;
using GarreNo;

namespace monitoringoptions
{
    public partial class PropertiesDialog : Form
    {
        #region Управление флагами для включения кнопки "Применить"
        /// <summary>
        /// Only marks the dialog as changed; enabling and disabling the fields is done in the
        /// CheckedChanged handler below.
        /// </summary>
        private void ckProxiLoginEnabled_CheckStateChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void edProxiUserName_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void edProxiPassword_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        #endregion

        private void ckProxiLoginEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if( ckProxiLoginEnabled.Checked )
            {
                edProxiUserName.Enabled = true;
                edProxiPassword.Enabled = true;
                lbUserName.Enabled = true;
                lbPassword.Enabled = true;

                if( edProxiUserName.Enabled )
                    edProxiUserName.BackColor = SystemColors.Window;
                else
                    edProxiUserName.BackColor = SystemColors.Control;

                if( edProxiPassword.Enabled )
                    edProxiPassword.BackColor = SystemColors.Window;
                else
                    edProxiPassword.BackColor = SystemColors.Control;

                // The allowed-users list is active only while the allow-only-users radio button is
                // selected.
                lbUsersAllowed.Enabled = rbAllowOnlyUsers.Checked;
            }
            else
            {
                edProxiUserName.Enabled = false;
                edProxiPassword.Enabled = false;
                // Disabled fields take the form's background so they look inactive.
                edProxiUserName.BackColor = this.BackColor;
                edProxiPassword.BackColor = this.BackColor;
                lbUserName.Enabled = false;
                lbPassword.Enabled = false;
                lbUsersAllowed.Enabled = false;
            }
        }

        private void rbAllowOnlyUsers_CheckedChanged(object sender, EventArgs e)
        {
            // Follows the radio button whatever the state of the login checkbox.
            lbUsersAllowed.Enabled = rbAllowOnlyUsers.Checked;
        }
    }
}
