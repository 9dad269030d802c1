// Stand-in for the maker's Logger library: ExceptionLogger writes through log4net to
// MailConverter.log beside the program.
using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Layout;

namespace Logger
{
    public class ExceptionLogger
    {
        private static readonly object s_Lock = new object();
        private static bool s_Configured;
        private readonly ILog m_Log;

        public ExceptionLogger(string p_ClassName)
        {
            lock (s_Lock)
            {
                if (!s_Configured)
                {
                    FileAppender l_Appender = new FileAppender();
                    l_Appender.File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MailConverter.log");
                    l_Appender.AppendToFile = true;
                    l_Appender.LockingModel = new FileAppender.MinimalLock();
                    l_Appender.Layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
                    l_Appender.ActivateOptions();
                    log4net.Config.BasicConfigurator.Configure(l_Appender);
                    s_Configured = true;
                }
            }
            m_Log = LogManager.GetLogger(string.IsNullOrEmpty(p_ClassName) ? "MailConverter" : p_ClassName);
        }

        public void LogError(string p_ClassName, string p_MethodName, Exception p_Exception)
        {
            m_Log.Error(p_ClassName + "." + p_MethodName, p_Exception);
        }

        public void LogError(string p_ClassName, string p_MethodName, string p_Message)
        {
            m_Log.Error(p_ClassName + "." + p_MethodName + ": " + p_Message);
        }

        public void LogError(string p_ClassName, string p_MethodName, string p_Message, Exception p_Exception)
        {
            m_Log.Error(p_ClassName + "." + p_MethodName + ": " + p_Message, p_Exception);
        }

        public void LogInformation(string p_Message)
        {
            m_Log.Info(p_Message);
        }
    }
}
