/*
 * Builds a ';'-separated list of e-mail addresses, net-send targets or mobile numbers for a set of
 * users and groups. GetNotificationList parses the id lists and calls the per-user and per-group
 * helpers. Each helper opens its own Groups instance, uses GetMoment to decide whether the current
 * hour is a working hour for each user, and adds the address only when the user's matching send
 * flag is "1". Addresses go into one shared ArrayList without duplicates; if nothing is collected,
 * the global fail-safe user's value is returned instead.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace nsmcrmi
{
	[Guid("e3868e68-574c-396f-8e53-a8f9c082a529")]
	public class NotificationGroups: INotificationGroups
	{
		public NotificationGroups(): base()
		{

		}

		/// <summary>
		/// Maps a notification field and the working-hours state to the name of the user's
		/// send-flag property and reads it at the Groups cursor; for example MobileNumber outside
		/// working hours reads SendSMSNonWorkHrs. Callers compare the result with "1".
		/// </summary>
		protected string GetUserSendFlag( Groups group, string notificationField, bool bIsInWorkingHours )
		{
			string flag = "";
			if( bIsInWorkingHours )
			{
				if( notificationField.Equals( "EmailAddress" ) ) {
					flag = "SendEmailWorkingHrs";
				}
				else if( notificationField.Equals( "NetSend" ) ) {
					flag = "NetSendWorkHrs";
				}
				else if( notificationField.Equals( "MobileNumber" ) ) {
					flag = "SendSMSWorkHrs";
				}
			}
			else 
			{
				if( notificationField.Equals( "EmailAddress" ) ) {
					flag = "SendEmailNonWorkingHrs";
				}
				else if( notificationField.Equals( "NetSend" ) ) {
					flag = "NetSendNonWorkHrs";
				}
				else if( notificationField.Equals( "MobileNumber" ) ) {
					flag = "SendSMSNonWorkHrs";
				}
			}
			return group.GetUserProperty( flag );
		}


		protected void GetNotificationListByUserId( string userId, string field, ref ArrayList array )
		{
			try
			{
				// A new Groups reloads the users file on every call, so it sees the last saved
				// state.
				Groups users = new Groups();
				users.MoveToUserById( Convert.ToInt64( userId ) );

				// get if we are at working hours or not
				string workingDay;
				int hour;
				GetMoment( out workingDay, out hour );
				// The day's setting is a 24-character string with one character per hour from 0 to
				// 23, where '1' marks a working hour.
				string dayHours = users.GetUserProperty( workingDay );
				if( dayHours.Length != 24 ) {	// preventing crash due to index out of range
					return;
				}
				bool bIsInWorkingHours = false;
				// Example: with "000000000111111111000000" and hour 10, index 10 is '1', so the
				// working-hours send flag is the one checked.
				if( '1' == dayHours[ hour ] ) {
					bIsInWorkingHours = true;	// the current hour is a working hour
				}

				// get if we are permitted to send an e-mail, a netsend or an sms
				if( "1" == GetUserSendFlag( users, field, bIsInWorkingHours ) )
				{
					// send only if in working hours
					string e_mail = users.GetUserProperty( field );
					// do this due to a bug, might contain a ';' at the end
					if( ';' == e_mail[ e_mail.Length - 1 ] ) {
						// Only one trailing ';' is removed; the duplicate test below compares
						// exact strings.
						e_mail = e_mail.Remove( e_mail.Length - 1, 1 );
					}
					if( ! array.Contains( e_mail ) ) {
						array.Add( e_mail );	// avoid double entries
					}
				}
			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "userId=" + userId + "; field=" + field + 
					"; Exception caught: " + e.Message );
			}
		}

		protected void GetNotificationListByGroupId( string groupId, string field, ref ArrayList array )
		{
			try
			{
				Groups groups = new Groups();
				groups.MoveToGroupById( Convert.ToInt64( groupId ) );

				// limit all users for the selection of the current group
				string groupName = groups.GetGroupProperty( "Name" );
				// The filter setter looks groups up by Name, so the group id is first turned into
				// the group's name.
				groups.UsersFilterByGroup = groupName;

				// get if we are at working hours or not
				string workingDay;
				int hour;
				GetMoment( out workingDay, out hour );

				// iterate all users accepted by the selection and add them to the string
				long userId = groups.MoveFirstUser();
				// MoveFirstUser and MoveNextUser return 0 at the end of the filtered list, which
				// ends the loop.
				while( 0 != userId )
				{
					// check working hours
					string dayHours = groups.GetUserProperty( workingDay );
					if( dayHours.Length != 24 ) {
						// The cursor has to advance before continue, or the loop would read the
						// same user again.
						userId = groups.MoveNextUser();
						continue;	// preventing crash due to index out of range
					}
					bool bIsInWorkingHours = false;
					if( '1' == dayHours[ hour ] ) {
						bIsInWorkingHours = true;	// the current hour is a working hour
					}
										
					// get if we are permitted to send an e-mail, a netsend or an sms
					if( "1" == GetUserSendFlag( groups, field, bIsInWorkingHours ) )
					{
						string e_mail = groups.GetUserProperty( field );
						// Blank values are skipped, so the last-character check below never
						// indexes an empty string.
						if( e_mail.Trim().Length > 0 )
						{
							// this is used to strip off the trailing ';' XML-ControlCenter generates
							if( ';' == e_mail[ e_mail.Length - 1 ] ) 
							{ 
								e_mail = e_mail.Remove( e_mail.Length - 1, 1 );
							}
							if( ! array.Contains( e_mail ) ) {
								array.Add( e_mail );	// avoid double entries
							}
						}
					}
					userId = groups.MoveNextUser();
				}
			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "groupId=" + groupId + "; field=" + field +
					"; Exception caught: " + e.Message );
			}
		}

		public string GetEmailNotificationList( string groupName )
		{
			return GetNotificationList( groupName, "EmailAddress" );
		}

		/// <summary>
		/// groupName has the form "users;groups", each side a comma-separated id list; for example
		/// "4,7;2" collects users 4 and 7 and every member of group 2 into one ';'-separated list.
		/// </summary>
		public string GetNotificationList( string groupName, string field )
		{
			try
			{
				string ret = "";

				// split up users and groups
				string[] colellection = null;
				char[] splitter = {';'};
				char[] splitter2 = {','};
				colellection = groupName.Split( splitter );
				// Exactly one ';' is required; any other count returns an empty string without
				// trying the fail-safe.
				if( 2 != colellection.Length ) {
					GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Entered GlobalConfig constructor" );
					return "";

				}

				// now seperate them and create notification list
				string[] userIds = colellection[ 0 ].Split( splitter2 );
				string[] groupIds = colellection[ 1 ].Split( splitter2 );
				ArrayList array = new ArrayList();
				// An empty side, as in ";2", splits into a single empty id and is skipped by this
				// check.
				if( userIds.Length > 0 && "" != userIds[0].Trim() ) {
					for( int i = 0; i < userIds.Length; i++ ) {
						GetNotificationListByUserId( userIds[ i ], field, ref array );
					}
				}
				if( groupIds.Length > 0 && "" != groupIds[0].Trim() ) {
					for( int i = 0; i < groupIds.Length; i++ ) {
						GetNotificationListByGroupId( groupIds[ i ], field, ref array );
					}
				}

				// now construct the full e-mail list
				for( int i = 0; i < array.Count; i++ )
				{
					string str = (string)array[ i ];
					if( null == str || string.Empty == str || str.Length <= 0 ) {
						continue;
					}
					// Each kept entry is followed by ';', and the last one is cut off below.
					ret += str + ";";	// accumulate notify list
				}

				// if the list is emtpy, use the global user fail-safe option
				Groups users = new Groups();
				// The fail-safe runs only when no address at all was collected; it returns the
				// global user's field directly, with no working-hours or send-flag checks.
				if( 0 == ret.Length )
				{
					// get global user; if this option is not enabled; it returns empty
					// string, which would be a feature not a bug ;)
					AlertingOptions alerting = new AlertingOptions();
					if( "1" == alerting.GetProperty( "EnableGlobalUserFailSafe" ) ) {
						string gId = alerting.GetProperty( "GlobalUserId" );
						users.MoveToUserById( Convert.ToInt64( gId ) );
						ret = users.GetUserProperty( field );
					}
				}
				else
				{
					ret = ret.Remove( ret.Length - 1, 1 );	// strip the last ';'
				}

				return ret;
			}
			catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "groupName=" + groupName + "; field=" + field +
					"; Exception caught: " + e.Message );
			}
			return "";
		}

		public string GetNetsendNotificationList( string groupName )
		{
			return GetNotificationList( groupName, "NetSend" );
		}
		
		public string GetSmsNotificationList( string groupName )
		{
			return GetNotificationList( groupName, "MobileNumber" );
		}

		/// <summary>
		/// Produces the property name for today and the current local hour, which is the index into
		/// that day's 24-character string.
		/// </summary>
		protected void GetMoment( out string workingDay, out int hour )
		{
			try
			{
				DateTime tm = DateTime.Now;
				int day = (int)tm.DayOfWeek;
				// change sunday
				if( 0 == day ) {
					day = 7;
				}
				// get hour
				hour = tm.Hour;
				workingDay = "WorkingHoursDay" + day.ToString();
			}
			catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
				// out parameters must be assigned on every path, so the catch falls back to Monday
				// at hour 0.
				hour = 0;
				workingDay = "WorkingHoursDay1";	// monday
			}
		}
	}
}
