using System;

namespace licensingInfo
{
		/// <summary>
		///  Provides methods for encoding and decoding the raw license string
		//   with a key.
		/// </summary>
	internal class ModifiedData
	{
		/// <summary>
		///  Returns the decrypted text. Takes the key used to encrypt the string
		//   and the string that needs to be decrypted.
		/// </summary>
		/// <param name="szKey">is the key that was used to encrypt the data. This parameter cannot be null or empty</param>
		/// <param name="szEncData">is the data that is encrypted</param>
		public static String GetModified(String szKey, String szEncData)
		{
			int					nKey = 0;
			int					i = 0, type, data;
			char				c;
			System.Text.StringBuilder	str = new System.Text.StringBuilder();
		
			while (i < szEncData.Length) 
			{
				type = szEncData[i++] - 33;
				type &= 0x03;
				if (szEncData.Length == i)
					break;
				data = szEncData[i++] - 33;
				if (type == 0x03)
					type = 0x02;
				c = (char) (type * 90 + data);
				if (szKey[0] != 0) 
				{
					c -= szKey[nKey++];
					if (nKey == szKey.Length)
						nKey = 0;
				}
				str.Append( c );
			}

			str.Append( '\0' );
			return str.ToString();
		}


		/// <summary>
		/// This is the way to create the the license string. The key is used
		//  to encrypt the data.
		/// </summary>
		/// <param name="szKey">is the key that is used to encrypt the data.</param>
		/// <param name="szData">is the string to encrypt.</param>
		public static String SetModified(String szKey, String szData)
		{
			int					nKey=0;
			int					i=0, mystery, type, data, ntype, c;
			System.Text.StringBuilder	str = new System.Text.StringBuilder();
			Random				random = new Random();

			while (i < szData.Length) 
			{
				if (szKey[0] == 0)
					c = szData[i++];
				else 
				{
					c = szData[i++] + szKey[nKey++];
					if (nKey == szKey.Length)
						nKey = 0;
				}
				type = c/90;
				data = c % 90;
				mystery = random.Next() % 90;
				mystery &= ~(0x03);
				ntype = type;
				if (type == 2) // 3 is not valid
					ntype |= (random.Next() % 2);
				mystery |= ntype;
				str.Append((char)((mystery + 33)));
				str.Append((char)(data + 33));
			}


			str.Append( '\0' );
			return str.ToString();
		}

	}
}
