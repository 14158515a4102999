/*
 * Builds a ';'-joined list of notification addresses (email, net send or mobile number) for a set
 * of user ids and group ids. GetNotificationList splits its input and passes one shared ArrayList
 * to the by-user and by-group helpers, which collect distinct values, and then joins them. Each
 * helper takes the weekday and hour from GetMoment and reads the user's working-hours string for
 * that day. It then asks GetUserSendFlag whether the user wants this channel at that time. When
 * nothing is collected, an optional global fail-safe user supplies the value.
 */
using System;
using System.Collections ;
using System.Runtime.InteropServices;
using nsmcrmi;
using GarreNo ;


namespace nsmcrmi
{
	/// <summary>
	/// Summary description for NotificationGroups.
	/// </summary>
	[Guid("e3868e68-574c-396f-8e53-a8f9c082a529")]
	public class NotificationGroups : INotificationGroups
	{
		public NotificationGroups()
		{
		}
        /// <summary>
        /// Picks the send flag property name from the field and the working-hours state, then reads
        /// that flag from the user the Groups cursor is on; e.g. "MobileNumber" outside working
        /// hours reads "SendSMSNonWorkHrs". A field other than the three listed leaves the name
        /// empty.
        /// </summary>
        protected string GetUserSendFlag( Groups group , string notificationField , bool bIsInWorkingHours ) 
        {
            string moment = "";

            if( true == bIsInWorkingHours )
            {
                if( notificationField.Equals( "EmailAddress" ) )
                    moment = "SendEmailWorkingHrs";
                else if( notificationField.Equals( "NetSend" ) )
                    moment = "NetSendWorkHrs";
                else if( notificationField.Equals( "MobileNumber" ) )
                    moment = "SendSMSWorkHrs";
            }
            else
            {
                if( notificationField.Equals( "EmailAddress" ) )
                    moment = "SendEmailNonWorkingHrs";
                else if( notificationField.Equals( "NetSend" ) )
                    moment = "NetSendNonWorkHrs";
                else if( notificationField.Equals( "MobileNumber" ) )
                    moment = "SendSMSNonWorkHrs";
            }

            return group.GetUserProperty( moment );
        }

		/// <summary>
		/// Any exception, such as a non-numeric id, is logged and swallowed here, so
		/// GetNotificationList goes on with the remaining ids.
		/// </summary>
		protected void GetNotificationListByUserId( string userId , string field , ref System.Collections.ArrayList array ) 
		{
			try
			{
				string workingDay ;
				int hour ;
				Groups group = new Groups(  );

                group.MoveToUserById( System.Convert.ToInt64( userId ) );
                GetMoment( out workingDay , out hour );

				string workingHours = group.GetUserProperty( workingDay );
				// The string holds one character per hour, so a user whose value is not exactly 24
				// long is skipped; this also keeps the hour index 0 to 23 in range.
				if( 24 != workingHours.Length )
					return;

				bool bIsInWorkingHours = false;
				// At 14:xx, for example, the character at index 14 decides whether it is working
				// time.
				if( '1' == workingHours[hour] )
					bIsInWorkingHours = true;

                if ("1" == GetUserSendFlag(group, field, bIsInWorkingHours))
                {
                    string toAdd = group.GetUserProperty(field) ;

                    // Remove the last ';'
                    if( ';' == toAdd[toAdd.Length-1] )
                        toAdd = toAdd.Remove( toAdd.Length-1 , 1 ) ;

                    // Skipping values already present keeps a user who is listed both directly and
                    // through a group from appearing twice.
                    if( false == array.Contains( toAdd ) )
                        array.Add(toAdd);
                }
			}
			catch( Exception e )
			{
				GFILog.LogEntry(GFILogType.Error, "userId=" + userId + "; field=" + field + "; Exception caught: " + e.Message) ;		
			}
		}
		/// <summary>
		/// Walks every user of the group and adds each one whose flag allows sending at this hour.
		/// As in the by-id path, a trailing ';' on a value is removed.
		/// </summary>
		protected void GetNotificationListByGroupId( string groupId , string field , ref System.Collections.ArrayList array ) 
		{
			try
			{	
				string workingDay ;
				int hour ;
				Groups group = new Groups(  );
			
				group.MoveToGroupById( System.Convert.ToInt64( groupId ) );
				// The filter is set from the group's Name before MoveFirstUser, so it is in place
				// when the walk starts.
				group.UsersFilterByGroup = group.GetGroupProperty( "Name" );
                GetMoment( out workingDay , out hour );

				// An id of 0 from MoveFirstUser or MoveNextUser ends the loop.
				long userId = group.MoveFirstUser();
				while( 0 != userId )
				{
					string workingHours = group.GetUserProperty( workingDay );
					if( 24 != workingHours.Length )
					{
						// The cursor must advance before continue, or the same user would be read
						// again and the loop would not end.
						userId = group.MoveNextUser();
						continue;
					}

					bool bIsInWorkingHours = false;
					if( '1' == workingHours[hour] )
						bIsInWorkingHours = true;

                    if ("1" == GetUserSendFlag(group, field, bIsInWorkingHours))
                    {
                        string toAdd = group.GetUserProperty(field) ;

                        // Remove the last ';'
                        if( toAdd.EndsWith( ";" ) )
                            toAdd = toAdd.Remove( toAdd.Length-1 , 1 ) ;

                        if( false == array.Contains( toAdd ) )
                            array.Add(toAdd);
                    }

					userId = group.MoveNextUser();
				}
			}
			catch( Exception e )
			{
				GFILog.LogEntry(GFILogType.Error, "groupId=" + groupId + "; field=" + field + "; Exception caught: " + e.Message) ;		
			}
		}

        // getEmailNotificationList()
        public string GetEmailNotificationList( string groupName )
        {
            return GetNotificationList( groupName , "EmailAddress");
        }

		/// <summary>
		/// groupName is "users;groups", each part comma-separated; e.g. "3,5;12" asks users 3 and
		/// 5, then group 12. Any other number of ';' parts gives an empty string.
		/// </summary>
		public string GetNotificationList( string groupName , string field ) 
		{
			try
			{
				string res = "" ;
				string[] splitted = null;
				char[] colon = new char[1];
				char[] comma = new char[1];

				colon[0] = ';';
				comma[0] = ',';

				splitted = groupName.Split(colon);

				if( 2 != splitted.Length  )
				{
                    GFILog.LogEntry(GFILogType.Error, "Entered GlobalConfig constructor");
                    return("");
				}

				string[] checkUserIds		= splitted[0].Split(comma);
				string[] checkGroupIds	    = splitted[1].Split(comma);

				ArrayList array = new ArrayList();
				// A blank part splits into one blank entry, so checking the first entry skips that
				// side; ";12" gives only a group lookup.
				if( ( checkUserIds.Length > 0 ) && ( "" != checkUserIds[0].Trim() ) )
				{
					for( int i = 0 ; i < checkUserIds.Length ; i++ )
						GetNotificationListByUserId( checkUserIds[i] , field , ref array );
				}

                if( ( checkGroupIds.Length > 0 ) && ( "" != checkGroupIds[0].Trim() ) )
				{
					for( int i = 0 ; i < checkGroupIds.Length ; i++ )
						GetNotificationListByGroupId( checkGroupIds[i] , field , ref array );
				}			

				// Each value gets a trailing ';' that is cut off below, so "a" and "b" give "a;b".
				for( int i = 0 ; i < array.Count ; i++ )
					res += ((string) array[i]) + ";" ;

				Groups group = new Groups();

				// The fail-safe user's value is returned as stored, without the working-hours or
				// send-flag checks.
				if( 0 == res.Length )
				{
					AlertingOptions alertOpt = new AlertingOptions();
					if( "1" == alertOpt.GetProperty( "EnableGlobalUserFailSafe" ) )
					{
						string globalUserId = alertOpt.GetProperty( "GlobalUserId" );
						group.MoveToUserById( System.Convert.ToInt64( globalUserId ) );
						res = group.GetUserProperty( field );
					}
				}
				else
					res = res.Remove( res.Length-1 , 1 ) ;

				return res ;
			}
			catch( Exception e )
			{
				GFILog.LogEntry(GFILogType.Error, "groupName=" + groupName + "; field=" + field + "; Exception caught: " + e.Message) ;		
			}

			return "";
		}

        // getNetsendNotificationList()
        public string GetNetsendNotificationList(string groupName)
        {
            return GetNotificationList(groupName, "NetSend");
        }

        // getSmsNotificationList()
        public string GetSmsNotificationList(string groupName)
        {
            return GetNotificationList(groupName, "MobileNumber");
        }

		// getting day and hour
		protected void GetMoment( out string workingDay  , out int hour )
		{
			try
			{
				System.DateTime today = System.DateTime.Now ;

				// DayOfWeek gives Sunday as 0; mapping it to 7 makes the keys run from
				// WorkingHoursDay1 for Monday to WorkingHoursDay7 for Sunday.
				int day = (int) today.DayOfWeek;
				if( day == 0)
					day = 7;

				hour = today.Hour;
				workingDay = "WorkingHoursDay" + day.ToString();
			}
			catch( Exception e )
			{
				// Both out parameters must be set on every path, so a failure falls back to hour 0
				// of day 1.
				GFILog.LogEntry(GFILogType.Error, "Exception caught: " + e.Message) ;		
				hour = 0;
				workingDay = "WorkingHoursDay1";
			}
		}
	}
}
