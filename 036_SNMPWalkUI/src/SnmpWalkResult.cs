/*
 * Holds one walk row as a name and value; the column sorter orders by Name in column 0, Value in
 * column 1.
 */
namespace SNMPWalkUI
{
	/// <summary>
	/// Summary description for SnmpWalkResult.
	/// </summary>
	internal class SnmpWalkResult
	{
		private string _name = "";
		private string _value = "";

		internal SnmpWalkResult()
		{			
		}
		
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

	}
}
