/*
 * Declares more COM-visible interfaces, for resource strings, settings, SMS providers, status
 * messages, encrypted storage, branding, notification groups and rules. ISettings, ISmsProviders,
 * IStatusMessages and INsmStorage are implemented in NSMxml.cs by Settings, SmsProviders,
 * StatusMessages and NsmStorage. Those implementations set the required call order: SetModule
 * before GetString, a provider move before GetProperty, and Load before GetValue.
 */
using System;
using System.Runtime.InteropServices;

namespace nsmcrmi
{
	[Guid("195a7301-edb7-3615-ba5e-463b6e9ac193")] 
	public interface IResStrings
	{
		void SetModule(String module);
		string GetString(String id);
	}

	[Guid("AB9D7B46-78E8-44fd-9854-00ECD5B185A6")] 
	public interface ISettings
	{
		void SetModule(String module);
		/// <summary>
		/// The params array lets callers pass format arguments directly; Settings hands them to
		/// string.Format.
		/// </summary>
		string GetFormatedString(String id, params object[] args);
		string GetString(String id);
		void SetString(String id, String val);
		Int64 SaveUpdates();
	}

	[Guid("2d74d93d-873e-3f47-95ad-3a88b85f0edc")] 
	public interface ISmsProviders 
	{
		/// <summary>
		/// Both moves return the provider's id, or 0 when there is no provider to move to.
		/// </summary>
		Int64					MoveFirstProvider();
		Int64					MoveNextProvider();

		string					 GetProperty(String name);
		void					SetProperty(String name, String val);

		//Smsproviders tree management
		Int64		Count {get;}
		Int64		MoveToProviderByName(String name);
		bool		MoveToProviderById(Int64 id);
		Int64		AddProvider();
		void		RemoveCurrentProvider();

		Int64					SaveUpdates();
	}

	[Guid("3AFFBB5E-855B-43e7-BC39-1B2810E1A30A")] 
	public interface IStatusMessages
	{
		string					GetStatusName(Int32 statusId);
	}

	[Guid("1fd24ac3-9ad2-3e57-95b6-f2256901c182")] 
	public interface INsmStorage 
	{
		/// <summary>
		/// NsmStorage uses param1 as the DES key and param2 as the IV, so Load needs the same pair
		/// that Save used.
		/// </summary>
		Int32					Load(byte[] param1, byte[] param2);
		Int32					Save(byte[] param1, byte[] param2);
		string					GetValue(String name);
		void					SetValue(String name, String val);
		bool					RemoveValue(String name);
	}

	[Guid("58110c66-af3a-367f-b4d3-bbb391391ed3")] 
	public interface IBranding 
	{
		string					GetProperty(String name);
	}

	[Guid("4f12ed13-b7eb-3c3a-8bb7-71d3792e89a5")] 
	public interface INotificationGroups 
	{
		string	GetEmailNotificationList(String groupName);
		string	GetNetsendNotificationList(String groupName);
		string	GetSmsNotificationList(String groupName);
	}

	/// <summary>
	/// Besides a rule cursor, it holds filter properties, a check deletion by id and a bulk delete
	/// of filtered rules.
	/// </summary>
	[Guid("9a2499d7-89c0-3609-8304-2f2c70b0b540")] 
	public interface IRules
	{
		string			GetCheckProperty(String name);
		void			SetCheckProperty(String name, String val);

		string			GetRuleAttribute(String name);
		void			SetRuleAttribute(String name, String val);

		string			GetRuleProperty(String name);
		void			SetRuleProperty(String group, String name, String val);
		string			GetGroupProperty(String group, String property);
		void			SetGroupProperty(String group, String property, String val);
		Int64			AddRule();
		Int64			SaveUpdates();

		string			CurType{get;set;}
		string			CurSubtype{get;set;}
		bool			MoveToRuleById(Int64 id);
		Int64			MoveToRuleByName(String name);

		bool			DeleteCheck(Int64 id);

		//Filters
		string			FilterType{get;set;}
		Int64			FilterFolderId{get;set;}

		Int64			Count {get;}
		Int64			MoveFirstRule();
		Int64			MoveNextRule();
		bool			DeleteAllFilteredRules();
		Folders		Folders{get;set;}
	}
}
