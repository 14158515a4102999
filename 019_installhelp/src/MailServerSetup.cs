/*
 * Writes mail alert settings from command-line arguments through the nsmcrmi alerting API. It
 * makes sure a mail server entry exists, applies each recognised "-name:value" argument in order,
 * and commits the mail server changes once at the end. Any exception returns -1; otherwise 0.
 */
using System;

namespace installhelp
{
    public class MailServerSetup
    {
        public MailServerSetup()
        {
        }

        static int Main(string[] args)
        {
            try
            {
                //Mail Server/
                nsmcrmi.AlertingOptions alOpt = new nsmcrmi.AlertingOptions();
                // AddMailServer is called when MoveFirstMailServer returns 0, giving the
                // SetMailServerProperty calls below an entry to write to.
                if (0 == alOpt.MoveFirstMailServer())
                {
                    alOpt.AddMailServer();
                }
                
                // Arguments match by prefix at index 0, and the value is everything after the
                // first colon, so "-port:25" gives "25" and "-mailserver:a:b" gives "a:b".
                // Unrecognised arguments are ignored, and a repeated option overwrites the earlier
                // value.
                for(int x = 0 ; x < args.Length ; x++)
                {
                    if (args[x].IndexOf("-mailserver:") == 0)
                    {
                        alOpt.SetMailServerProperty("ServerName", args[x].Substring(args[x].IndexOf(":") + 1));
                    }
                    else if (args[x].IndexOf("-port:") == 0)
                    {
                        alOpt.SetMailServerProperty("Port", args[x].Substring(args[x].IndexOf(":") + 1));
                    }
                    else if (args[x].IndexOf("-from:") == 0)
                    {
                        alOpt.SetMailServerProperty("SenderEmail", args[x].Substring(args[x].IndexOf(":") + 1));
                        alOpt.SetMailServerProperty("SenderDisplayName", "LANguard N.S.M.");
                    }
                    else if (args[x].IndexOf("-to:") == 0)
                    {
                        // The recipient is the user whose id is the GlobalUserId property. If
                        // MoveToUserById fails, a user is added. A non-numeric id makes
                        // Convert.ToInt64 throw, which returns -1. gr.SaveUpdates commits at once,
                        // apart from alOpt.
                        string strGlobalUserid = alOpt.GetProperty("GlobalUserId");
                        // Adding user to alert
                        nsmcrmi.Groups gr = new nsmcrmi.Groups();
                        if (false == gr.MoveToUserById(Convert.ToInt64(strGlobalUserid)))
                        {
                            gr.AddUser();
                        }
                        gr.SetUserProperty("EmailAddress", args[x].Substring(args[x].IndexOf(":") + 1));
                        gr.SaveUpdates();
                        
                    }
                    else if (args[x].IndexOf("-requiresauth:") == 0)
                    {
                        alOpt.SetMailServerProperty("LogonRequired", args[x].Substring(args[x].IndexOf(":") + 1));
                    }
                    else if (args[x].IndexOf("-smtpuser:") == 0)
                    {
                        alOpt.SetMailServerProperty("Username", args[x].Substring(args[x].IndexOf(":") + 1));
                    }
                    else if (args[x].IndexOf("-smtppass:") == 0)
                    {
                        // The Password property holds a lookup name rather than the password. An
                        // existing name is reused; otherwise a new GUID string is used. The real
                        // value goes into NsmStorage under that name and is saved right away.
                        string strPassword = alOpt.GetMailServerProperty("Password");
                        if ("" == strPassword)
                        {
                            System.Guid tmpPassword = System.Guid.NewGuid();
                            strPassword = tmpPassword.ToString();
                        }
                        nsmcrmi.NsmStorage nsmStorage = new nsmcrmi.NsmStorage();

                        byte[] key = nsmcrmi.NsmStorage.Key;
                        byte[] IV = nsmcrmi.NsmStorage.IV;
                        nsmStorage.Load(key, IV);
                        nsmStorage.SetValue(strPassword, args[x].Substring(args[x].IndexOf(":") + 1));
                        alOpt.SetMailServerProperty("Password", strPassword);
                        nsmStorage.Save(key, IV);
                    }
                    else if (args[x].IndexOf("-secauth:") == 0)
                    {
                        alOpt.SetMailServerProperty("SecureAuth", args[x].Substring(args[x].IndexOf(":") + 1));
                    }
                }
                // Mail server properties are committed only here, so an earlier exception drops
                // them, although "-to" and "-smtppass" changes are already saved.
                alOpt.SaveUpdates();
            }
            catch(Exception)
            {
                return -1;
            }
            return 0;
        }
    }
}
