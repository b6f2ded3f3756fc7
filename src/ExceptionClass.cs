using System;
using System.Net;
using log4net;

namespace LotusToCloud
{
    /// <summary>
    /// Tells the connection failures apart that end a migration. Each check returns false when
    /// the exception, or one it wraps, is that kind of failure, and true otherwise.
    /// </summary>
    class ExceptionClass
    {
        public static ILog m_objLogFile = LogManager.GetLogger("ExceptionClass class");

        /// <summary>
        /// The host name (www.google.com) could not be resolved.
        /// </summary>
        public static bool CheckRemoteNameException(Exception ex)
        {
            return !IsFailure(ex, WebExceptionStatus.NameResolutionFailure, "The remote name could not be resolved");
        }

        /// <summary>
        /// The server could not be reached.
        /// </summary>
        public static bool CheckRemoteServerException(Exception ex)
        {
            return !IsFailure(ex, WebExceptionStatus.ConnectFailure, "Unable to connect to the remote server");
        }

        /// <summary>
        /// The connection broke while the request was sent.
        /// </summary>
        public static bool CheckUnableToWriteException(Exception ex)
        {
            return !IsFailure(ex, WebExceptionStatus.SendFailure, "Unable to write data to the transport connection");
        }

        private static bool IsFailure(Exception ex, WebExceptionStatus p_Status, string p_strMessage)
        {
            try
            {
                for (Exception inner = ex; inner != null; inner = inner.InnerException)
                {
                    WebException webEx = inner as WebException;
                    if ((webEx != null && webEx.Status == p_Status) || inner.Message.Contains(p_strMessage))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception exp)
            {
                m_objLogFile.Error("ExceptionClass class -> IsFailure() : " + exp.Message);
                m_objLogFile.Error("ExceptionClass class -> IsFailure() : " + exp.StackTrace);
                return false;
            }
        }
    }
}
