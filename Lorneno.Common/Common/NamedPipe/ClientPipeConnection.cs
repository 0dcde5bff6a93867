using System;
using System.IO.Pipes;
using System.Text;

namespace Lorneno.Common.NamedPipe
{
    /// <summary>
    /// The client end of a named pipe on this machine, to which the client writes text messages
    /// for the backup service. Connect throws TimeoutException when no service listens.
    /// </summary>
    public class ClientPipeConnection
    {
        private const int ConnectTimeout = 1000;
        private string _sPipeName;
        private NamedPipeClientStream _objPipe;

        public ClientPipeConnection(string sPipeName)
        {
            _sPipeName = sPipeName;
        }

        public void Connect()
        {
            _objPipe = new NamedPipeClientStream(".", _sPipeName, PipeDirection.Out);
            _objPipe.Connect(ConnectTimeout);
        }

        /// <summary>
        /// Writes the message (UTF-8) and flushes it.
        /// </summary>
        public void Write(string sMessage)
        {
            if (_objPipe == null)
            {
                throw new InvalidOperationException("The pipe " + _sPipeName + " is not connected");
            }
            byte[] arrBytes = Encoding.UTF8.GetBytes(sMessage);
            _objPipe.Write(arrBytes, 0, arrBytes.Length);
            _objPipe.Flush();
        }

        public void Close()
        {
            if (_objPipe != null)
            {
                _objPipe.Close();
                _objPipe = null;
            }
        }
    }
}
