using System;
using System.Runtime.Serialization;

namespace Lorneno.Common
{
    /// <summary>
    /// Base of the client's own exceptions. ErrorCode names the UserMessages entry that explains
    /// the error to the user; the severity, whether the error is recoverable and its resolution
    /// are kept in Data.
    /// </summary>
    [Serializable]
    public class BaseApplicationException : Exception
    {
        private string _sErrorCode;

        public BaseApplicationException() : base()
        {
        }

        public BaseApplicationException(string message) : base(message)
        {
        }

        public BaseApplicationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public BaseApplicationException(string message, Exception innerException, string errorCode, string exceptionSeverity, bool isRecoverable, string resolution) : base(message, innerException)
        {
            _sErrorCode = errorCode;
            this.Data["Severity"] = exceptionSeverity;
            this.Data["IsRecoverable"] = isRecoverable;
            this.Data["Resolution"] = resolution;
        }

        protected BaseApplicationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _sErrorCode = info.GetString("ErrorCode");
        }

        public string ErrorCode
        {
            get { return _sErrorCode; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ErrorCode", _sErrorCode);
        }
    }
}
