/*
 * Encodes each character of a string as two characters, mixed with a key that repeats; GetModified
 * reads the pairs SetModified writes, and both end their output with '\0'.
 */
using System;
using System.Text;

namespace dbMaintenance
{
	/// <summary>
	/// ModifiedData class implements helper static functions for obfucating the registration key
	/// </summary>
	internal class ModifiedData
	{
		public static string GetModified(string szKey, string szEncData)
		{
			//Decryption code
			int					i = 0, j = 0;
			int					high, low;
			char				ch;
			StringBuilder		str = new StringBuilder();
		
			while (j < szEncData.Length)
			{
				// Only the low two bits carry the high part; 3 is read as 2 because SetModified
				// may set bit 0 at random when high is 2.
				high = (szEncData[j++] - 0x21) & 0x03;

				// An unpaired last character, such as the '\0' SetModified appends, is dropped
				// here.
				if (szEncData.Length == j)
					break;

				low = szEncData[j++] - 0x21;

				if (high == 3)
					high = 2;

				ch = (char)((high * 90) + low);
				
				// A key whose first character is '\0' turns key mixing off; otherwise key
				// characters are used in turn, wrapping to the start.
				if (szKey[0] != 0x0)
				{
					ch -= szKey[i++];

					if (i == szKey.Length)
						i = 0;
				}

				str.Append(ch);
			}
			str.Append('\0');
			
			return str.ToString();
		}

		public static string SetModified(string szKey, string szData)
		{ 
			//Encryption code
			int				i=0, j=0;
			int				high, low, rand, code;
			StringBuilder	str = new StringBuilder();
			Random			rnd = new Random();

			while (i < szData.Length)
			{
				if (szKey[0] == 0x0)
				{
					code = (int)szData[i++];
				}
				else
				{
					code = (int)szData[i++] + szKey[j++];

					if (j == szKey.Length)
						j = 0;
				}

				// Example: code 200 gives high 2 and low 20, so the second character written is 20
				// + 0x21.
				high = code / 90;
				low = code % 90;
			
				rand = rnd.Next() % 90;
				rand &= ~0x03;
				rand |= high;
					
				if (high == 2)
					rand |= rnd.Next() % 2;

				str.Append((char)(rand + 0x21));
				str.Append((char)(low + 0x21));
			}
			str.Append('\0');			

			return str.ToString();
		}
	}
}
