/*
 * Three value-type structs with public string fields hold message text for each channel: email
 * subject, body and HTML, network message, and SMS.
 */
namespace AlertingOptions
{
    public struct EmailFormat 
    {
        public string emailSubject;
        public string emailMessage;
        public string emailHTMLFormat;        
    }

    public struct NetworkMessageFormat
    {
        public string networkMessage;
    }

    public struct SMSMessageFormat
    {
        public string smsMessage;        
    }
}
