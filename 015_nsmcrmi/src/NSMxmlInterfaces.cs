/*
 * Declares COM-visible interfaces, each with its own Guid, for configuration objects: users and
 * groups, folders, licensing, several option sets, rule and folder defaults, check types, and a
 * communications setup split into options, services and templates. Many use the cursor shape seen
 * in SmsProviders: a MoveFirst, MoveNext or MoveTo call selects a current item, and Get and Set
 * calls then read or write that item. Return types of SaveUpdates differ between interfaces (int
 * in some, long or Int64 in others), and each implementation must match its own interface.
 * sNetCheckInfo gives marshalled data a fixed native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace nsmcrmi
{
	/// <summary>
	/// Layout: iID at byte 0, vals as 512 inline bytes from byte 8, iType at 520, iType2 at 524,
	/// iParentID at 528, dInstruction at 536 and dInstruction2 at 540. That makes 544 bytes with no
	/// padding, since each 8-byte field sits on an 8-byte boundary.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)] 
	public struct sNetCheckInfo
	{
		[MarshalAs(UnmanagedType.I8)] public Int64 iID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=512)] public byte[] vals;
		[MarshalAs(UnmanagedType.I4)] public int iType;
		[MarshalAs(UnmanagedType.I4)] public int iType2;
		[MarshalAs(UnmanagedType.I8)] public Int64 iParentID;
		[MarshalAs(UnmanagedType.I4)] public int dInstruction;
		[MarshalAs(UnmanagedType.I4)] public int dInstruction2;
	}

	/// <summary>
	/// Holds two cursors, one over users and one over groups, which share one SaveUpdates.
	/// Membership changes act on the current user and take a group id.
	/// </summary>
	[Guid("6167e162-242d-39bb-8f7b-25fc055ccd8d")] 
	public interface IGroups
	{
		// User management
		long			MoveFirstUser();
		long			MoveNextUser();
		long			MoveToUserByName(String name);
		bool			MoveToUserById(Int64 id);
		long			AddUser();
		void			RemoveCurrentUser();
		void			RemoveCurrentGroup();
		void			AddCurrentUserToGroup(Int64 groupId);
		void			RemoveCurrentUserFromGroup(Int64 groupId);
		string			UsersFilterByGroup {get;set;}
		long			UsersCount {get;}

		string			GetUserProperty(String name);
		void			SetUserProperty(String name, String val);
		string			GetUserAttribute(String name);

		// Groups management
		long			MoveFirstGroup();
		long			MoveNextGroup();
		string			GetGroupProperty(String name);
		void			SetGroupProperty(String name, String val);
		string			GetGroupAttribute(String name);
		long			MoveToGroupByName(String name);
		bool			MoveToGroupById(Int64 id);
		long			GroupsCount {get;}
		long			AddGroup();

		int				SaveUpdates();
	}

	/// <summary>
	/// Unlike the other first-moves here, MoveFirstFolder takes a parent id. DeleteFolder and
	/// CopyCurFolder's target are identified by id rather than by the cursor.
	/// </summary>
	[Guid("7fd07aaa-099c-31c6-ac0a-25f6f68e67d4")] 
	public interface IFolders
	{
		//Folder platen : drive, path & name
		string			GetFolderProperty(String name);
		void			SetFolderProperty(String group, String name, String val);
		string			GetFolderAttribute(String attribute);
		void			SetFolderAttribute(String attribute, String val);
		long			AddFolder();
		long			SaveUpdates();

		//Folders md tree management
		long			MoveToFolderByName(String name);
		bool			MoveToFolderById(Int64 id);
		bool			DeleteFolder(Int64 id);
		long			Count {get;}
		long			MoveFirstFolder(Int64 parentId);
		long			MoveNextFolder();
		long			CopyCurFolder(Int64 newParentId);

		string			GetGroupProperty(String group, String property);
		void			SetGroupProperty(String group, String property, String val);
	}

	/// <summary>
	/// One read/write property plus SaveUpdates, with no cursor.
	/// </summary>
	[Guid("8599476e-0a98-3942-bc59-db7be01647d4")] 
	public interface ILicensing
	{
		string			LicenseKey {get;set;}
		int				SaveUpdates();
	}

	/// <summary>
	/// Combines flat option properties with a separate cursor over mail servers. Both are saved
	/// through the one SaveUpdates.
	/// </summary>
	[Guid("727b5ee6-caf0-38b8-be85-188210dc1762")] 
	public interface IAlertingOptions
	{
		string			GetProperty(String name);
		void			SetProperty(String name, String val);

		//MailServers management
		long			MailServersCount{get;}
		long			MoveFirstMailServer();
		long			MoveNextMailServer();
		bool			MoveToMailServerById(Int64 id);
		long			AddMailServer();
		void			RemoveCurrentMailServer();
		string			GetMailServerProperty(String name);
		void			SetMailServerProperty(String name, String val);

		// File operation
		int				SaveUpdates();
	}

	/// <summary>
	/// Same three-member shape as IMonitoringOptions and IEngineOptions: flat properties read and
	/// written by name, then saved.
	/// </summary>
	[Guid("b1108f40-1737-31b2-af92-25f9aa6dadee")] 
	public interface ILoggingOptions
	{
		string			GetProperty(String name);
		void			SetProperty(String name, String val);
		int				SaveUpdates();
	}

	[Guid("ae78dd5c-c217-36c6-b271-e784330a71d0")] 
	public interface IMonitoringOptions
	{
		string			GetProperty(String name);
		void			SetProperty(String name, String val);
		int				SaveUpdates();
	}

	/// <summary>
	/// The flat option properties and a user cursor share one SaveUpdates.
	/// </summary>
	[Guid("7da8ab2b-514f-3469-a078-ee898897d3a1")] 
	public interface IRemoteMonitoringOptions
	{
		string			GetProperty(String name);
		void			SetProperty(String name, String val);
		int				SaveUpdates();
		// User management
		long			UsersCount {get;}
		long			MoveFirstUser();
		long			MoveNextUser();
		bool			MoveToUserById(Int64 id);
		long			AddUser();
		void			RemoveCurrentUser();
		string			GetUserProperty(String name);
		void			SetUserProperty(String name, String val);
	}

	/// <summary>
	/// Read-only: every member is a getter. The write times are Int64 and the folders are strings.
	/// </summary>
	[Guid("C0C6AF73-B131-39e8-9015-E60E269F2C02")] 
	public interface IGlobalConfig
	{
		bool			Debug{get;}
		string			RegistryHome{get;}
		string			RegistryConfig{get;}
		string			HomeFolder{get;}
		string			DataFolder{get;}
		string			DebugFolder{get;}
		string			GeneralFolder{get;}
		Int64			LastRulesWriteTime{get;}
		Int64			LastFoldersWriteTime{get;}
		Int64			LastAlertingOptionsWriteTime{get;}
		Int64			LastDefaultOptionsWriteTime{get;}
		Int64			LastUsersGroupsWriteTime{get;}
		Int64			LastLicensingWriteTime{get;}
		Int64			LastLoggingOptionsWriteTime{get;}
		Int64			LastMonitoringOptionsWriteTime{get;}
		Int64			LastRemoteMonitoringOptionsWriteTime{get;}
		Int64			LastStorageWriteTime{get;}
		string			BuildNumber{get;}
	}

	[Guid("AA3E7D1A-252F-3271-BD74-C5D7611B57E1")] 
	public interface IEngineOptions
	{
		string			GetProperty(String name);
		void			SetProperty(String name, String val);
		int				SaveUpdates();
	}

	/// <summary>
	/// The getters and setters take different parameter shapes: some take a group name and some do
	/// not.
	/// </summary>
	[Guid("50575f88-5122-3203-a1fe-cdc21f26eb88")] 
	public interface IRuleDefaults
	{
		string			GetFolderProperty(String name);
		void			SetRuleProperty(String group, String name, String val);
		string			GetRuleProperty(String group, String property);
		void			SetGroupProperty(String group, String property, String val);
		Int64			SaveUpdates();
	}

	[Guid("398cba4f-94eb-3ca0-b924-36500c331893")] 
	public interface IFolderDefaults
	{
		string			GetFolderProperty(String name);
		void			SetFolderProperty(String group, String name, String val);
		string			GetGroupProperty(String group, String property);
		void			SetGroupProperty(String group, String property, String val);
		Int64			SaveUpdates();
	}

	/// <summary>
	/// Has getters only, with no Set or SaveUpdates, so through this interface check types can be
	/// read but not changed.
	/// </summary>
	[Guid("f6ae5a52-a244-3bb1-b739-513e3cc9f8a9")] 
	public interface ICheckTypes
	{
		Int64			MoveFirst();
		Int64			MoveNext();
		Int64			Count {get;}

		CheckTypesCategory		RootCategory {get; }
		
		bool			MoveCheckTypeById(Int64 id);
		Int64			MoveCheckTypeByName(String name);

		string			GetInitProperty(String name);
		string			GetSampleProperty(String name);
		string			GetCheckTypeProperty(String name);
		string			GetTabPageProperty(String name);
		string			GetCheckTypeAttribute(String name);
	}

	/// <summary>
	/// Gathers configuration options, services and templates behind one object.
	/// SaveToAlternativeLocation takes a path and reports success as bool.
	/// </summary>
	[Guid("47CA73A4-49D5-4460-A4DE-10BCC8B62774")] 
	public interface IGfiComms
	{
		IGfiCommsConfig	Configuration { get; }
		IGfiCommsServices Services { get; }
		IGfiCommsTemplates Templates { get; }
		Int64 LastWriteTime { get; }
		bool SaveToAlternativeLocation( string path );
		string GetXMLPath();
	}

	[Guid("B0EDB9A7-2EB2-42eb-A99B-51EF1D20823E")] 
	public interface IGfiCommsConfig
	{
		bool MoveFirstOption();
		bool MoveNextOption();
		bool MoveToOptionByName( string optionName );
		void SetOptionAttribute( string attribute, string val );
		string GetOptionAttribute( string attribute );
	}

	/// <summary>
	/// Properties sit under services: MoveFirstProperty and both MoveToProperty methods take a
	/// service name, and the property get and set methods act on the property they select.
	/// </summary>
	[Guid("15A92E4B-F295-4bcf-A568-0C3DFD506EAF")] 
	public interface IGfiCommsServices
	{
		bool MoveFirstService();
		bool MoveNextService();
		bool MoveToServiceByName( string serviceName );
		void SetServiceAttribute( string attribute, string val );
		string GetServiceAttribute( string attribute );

		bool MoveFirstProperty( string serviceName );
		bool MoveNextProperty();
		bool MoveToPropertyByName( string serviceName, string propertyName );
		bool MoveToPropertyById( string serviceName, string propertyId );
		void SetPropertyAttribute( string attribute, string val );
		string GetPropertyAttribute( string attribute );

		void SetPropProperty( string property, string val );
		string GetPropProperty( string property );
	}

	/// <summary>
	/// Same cursor shape as IGfiCommsConfig, with bool results from each move.
	/// </summary>
	[Guid("0355B9EC-CF26-4f39-8743-3AA390307A15")] 
	public interface IGfiCommsTemplates
	{
		bool MoveFirstTemplate();
		bool MoveNextTemplate();
		bool MoveToTemplateByName( string templateName );
		void SetTemplateAttribute( string attribute, string val );
		string GetTemplateAttribute( string attribute );
		void SetTemplateProperty( string property, string val );
		string GetTemplateProperty( string property );
	}
}
