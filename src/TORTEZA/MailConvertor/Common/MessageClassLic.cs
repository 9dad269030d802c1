/*
 * Holds the fixed texts, recipient lists and flags that the license request and registration flow
 * reads, all as public static fields. Any code can overwrite them. Only SmtpHostName is read from
 * outside the code, from the application's configuration when the class is first used.
 */
using System;
using System.Windows.Forms;
using PrinoVex.Gadgets;

namespace TORTEZA.MailConvertor.Common
{
    public class MessageClassLic
    {
        public static string m_strErrorMessgae = "Please enter all information.";
        public static string FromAddress = "license@mailconverter.example";
        /// <summary>
        /// Holds two recipients in one comma-separated string, while each Release field holds one
        /// address; which pair a mail goes to depends on which fields the sending code reads.
        /// </summary>
        public static string ToAddress_Testing = "tester1@mailconverter.example,tester2@mailconverter.example";
        public static string CCAddress_Testing = "tester3@mailconverter.example";
        public static string ToAddress_Release = "support@mailconverter.example";
        public static string CCAddress_Release = "support@mailconverter.example";
        public static string Password = "<SMTP_PASSWORD>";
        /// <summary>
        /// Evaluated once, when the type is initialized; if the key is absent from appSettings this
        /// is null.
        /// </summary>
        public static string SmtpHostName = System.Configuration.ConfigurationManager.AppSettings["SmtpHostName"];
        public static string BodyMessage = "Please send the full version license file. Following are details of purchase Order ID and Purchase Email ID.\n";
        public static string Subject = "Required License File For Full Version...";
        public static string MailSendSuccessMsg = "Request for full version License has been sent successfully. We will send you the license shortly after verification.";
        public static string FailingMessage = "Unable to send demo license file.Please send the all above details along with demo license file which is present in application startup path extention with .Lic to support@mailconverter.example";
        public static string ErrorMsg = "Please enter all details!!! ";
        public static string HeaderCaption = "PrinoVex License Generator";
        public static string RegisterSuccessMsg = "License Register Successfully!!! ";
        public static string ErrorForSelectLicenseFile = "Please select the license file first";
        public static string Cancel_Prev = "Are you sure to cancel the current activity and close the application,Click Yes to close else No to continue.";
        /// <summary>
        /// A mutable flag that starts as false; nothing in this class sets it.
        /// </summary>
        public static bool ActivalteLic = false;
        public static string CompanyName = "PrinoVex";
        /// <summary>
        /// The MSG_ fields repeat several of the older texts above in different wording, so a
        /// wording change must be made in the field that the caller actually shows.
        /// </summary>
        public static string MSG_LICENSE_REGISTERED_SUCCESSFULLY = "License registered successfully. Please relaunch the application.";
        public static string MSG_UNABLE_TO_SEND_DEMO_LICENSE_FILE = "Unable to send Demo license file. Please send the all above details along with Demo License File which is present in Application start up path Name as Licences.Lic to support@mailconverter.example";
        public static string MSG_ENTER_ALL_DETAILS = "Please Enter all Details!!!";
        public static string MSG_CANCEL_CURRENT_ACTIVITY = "Are you sure you want to cancel the current activity and close the application? Click Yes to close else No to continue.";
        public static string MSG_WILL_GET_LICENSE_AFTER_VERIFICATION = "You will get full version license file after verifiying all this purchase details.";
    }
}
