using System;
using System.IO;
using System.Text;
using System.Diagnostics;

namespace ImportExp
{
	/// <summary>
	/// This class provides methods for dealing with Microsoft jet database.
	/// </summary>
	public class DatabaseUtils
	{	
		/// <summary>
		/// Function to decode the string stored in the old .dta files
		/// </summary>
		/// <param name="szKey">the key for pattern matching, may be blank</param>
		/// <param name="szEncData">the encoded string</param>
		/// <returns>the decoded text</returns>
        private static string GetModified(string szKey, string szEncData)
        { // decode
            int nKeyPos = 0, nCryptPos = 0;
            int m, n;
            char ch;
            StringBuilder sb = new StringBuilder();
            while (nCryptPos < szEncData.Length)
            {
                m = szEncData[nCryptPos++] - '!' & 3;
                if (szEncData.Length == nCryptPos)
                    break;
                n = szEncData[nCryptPos++] - '!';
                if (m == 3) m = 2;
                ch = (char)(m * 90 + n);
                if (szKey[0] != '\0')
                {
                    ch -= szKey[nKeyPos++];
                    if (nKeyPos == szKey.Length)
                        nKeyPos = 0;
                }
                sb.Append(ch);
            }
            sb.Append('\0');
            return sb.ToString();
        }
        
		/// <summary>
		/// Function to enctypt a string to store in the old .dta file format
		/// </summary>
		/// <param name="szKey">the key for pattern matching, may be blank</param>
		/// <param name="szData">the plain text to be encoded</param>
		/// <returns>the encoded string</returns>
        private static string SetModified(string szKey, string szData)
        { // encode
            int iKeyPos = 0, iTextPos = 0;
            int m, n, iData, iMod;
            StringBuilder sb = new StringBuilder();
            Random iRandom = new Random();
            while (iTextPos < szData.Length)
            {
                if (szKey[0] == '\0')
                    iData = szData[iTextPos++];
                else
                {
                    iData = szData[iTextPos++] + szKey[iKeyPos++];
                    if (iKeyPos == szKey.Length)
                        iKeyPos = 0;
                }
                m = iData / 90; n = iData % 90;
                iMod = iRandom.Next() % 90;
                iMod &= ~3;
                iMod |= m;
                if (m == 2) iMod |= iRandom.Next() % 2;
                sb.Append((char)(iMod + '!'));
                sb.Append((char)(n + '!'));
            }
            sb.Append('\0');
            return sb.ToString();
        }
		
		/// <summary>
		/// Loads the original connection string from file
		/// </summary>
		/// <param name="dtaPath">File name - need full path</param>
		/// <returns>Returns connection string if successfull otherwise empty string</returns>
		public static string LoadConnectionString(string dtaPath)
		{
			StringBuilder strConnection = new StringBuilder();
			try
			{
				using(StreamReader Fs1 = new StreamReader(dtaPath))
				{
					string szEnc;
					while ( (szEnc = Fs1.ReadLine()) != null)
						strConnection.Append(szEnc);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.ToString());
				return string.Empty;
			}
			return GetModified("DTA_KEY_PLACEHOLDER",strConnection.ToString());
		}
	}
}
