using System;

namespace Framework
{
	/// <summary>
	/// 
	///		Holds the Command associated with a Menu Item
	/// 
	/// </summary>
	public class MenuAction
	{
		//
		// Variables
		//
		private string _Action;
		private string _Parameters;
		private string _ToolId;
	

		//
		// Public Properties
		//

		public string Action
		{
			set { _Action = value; }
			get { return( _Action ); }
		}

		public string ToolId
		{
			set { _ToolId = value; }
			get { return( _ToolId ); }
		}

		public string Parameters
		{
			set { _Parameters = value; }
			get { return( _Parameters ); }
		}
	}
	
	

}
