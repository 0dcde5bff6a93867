using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Watches whether the Lorneno web server can be reached: once enabled it pings the server at
	/// once and then an interval (in milliseconds) after each ping, and raises OnConnection or OnDisconnection
	/// when the answer changes. The network manager (Lorneno Enterprise, a server on the local
	/// network) pings by opening a TCP connection to the server's port; the internet manager
	/// (Lorneno World) by an HTTP request, through the configured proxy, any HTTP answer counting
	/// as reached. One manager works at a time: a new one replaces the last.
	/// </summary>
	public class ConnectionManager
	{
		public static event StaticEventHandler OnConnection;
		public static event StaticEventHandler OnDisconnection;

		private static readonly object _objSync = new object();
		private static ConnectionManager _objCurrent;
		// null until the first ping: the first answer is always raised.
		private static bool? _bConnected;

		private readonly double _dInterval;
		private readonly Uri _objWebServer;
		private readonly bool _bNetwork;
		private Timer _objTimer;

		private ConnectionManager(double dInterval, string sWebServer, bool bNetwork)
		{
			_dInterval = dInterval;
			_objWebServer = new Uri(sWebServer);
			_bNetwork = bNetwork;
		}

		public static ConnectionManager CreateNetworkConnectionManager(double dInterval, string sWebServer)
		{
			return Replace(new ConnectionManager(dInterval, sWebServer, true));
		}

		public static ConnectionManager CreateInternetConnectionManager(double dInterval, string sWebServer)
		{
			return Replace(new ConnectionManager(dInterval, sWebServer, false));
		}

		private static ConnectionManager Replace(ConnectionManager objManager)
		{
			lock (_objSync)
			{
				if (_objCurrent != null && _objCurrent._objTimer != null)
					_objCurrent._objTimer.Dispose();
				_objCurrent = objManager;
				_bConnected = null;
			}
			return objManager;
		}

		/// <summary>
		/// Starts the pinger.
		/// </summary>
		public void Enable()
		{
			lock (_objSync)
			{
				if (_objTimer == null)
					_objTimer = new Timer(delegate { Ping(); }, null, 0, Timeout.Infinite);
			}
		}

		/// <summary>
		/// Reports the server as not reached (a call found it down); the next ping that reaches it
		/// raises OnConnection again.
		/// </summary>
		public static void PublishServerDisconnection()
		{
			SetConnected(false);
		}

		/// <summary>
		/// One ping; the next is due an interval after this one ends.
		/// </summary>
		private void Ping()
		{
			lock (_objSync)
			{
				if (_objCurrent != this)
					return;
			}
			SetConnected(_bNetwork ? CanConnect() : CanRequest());
			lock (_objSync)
			{
				if (_objCurrent == this)
					_objTimer.Change((long)_dInterval, Timeout.Infinite);
			}
		}

		private bool CanConnect()
		{
			try
			{
				using (TcpClient objClient = new TcpClient())
				{
					objClient.Connect(_objWebServer.Host, _objWebServer.Port);
					return true;
				}
			}
			catch (SocketException)
			{
				return false;
			}
		}

		private bool CanRequest()
		{
			try
			{
				HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(_objWebServer);
				objRequest.Timeout = 30000;
				objRequest.KeepAlive = false;
				IWebProxy objProxy = WebCallManager.GetProxy(ConfigurationManager.CreateConfiguration());
				if (objProxy != null)
					objRequest.Proxy = objProxy;
				objRequest.GetResponse().Close();
				return true;
			}
			catch (WebException ex)
			{
				if (ex.Response == null)
					return false;
				ex.Response.Close();
				return true;
			}
		}

		private static void SetConnected(bool bConnected)
		{
			lock (_objSync)
			{
				if (_bConnected == bConnected)
					return;
				_bConnected = bConnected;
			}
			StaticEventHandler objHandler = bConnected ? OnConnection : OnDisconnection;
			if (objHandler != null)
				objHandler();
		}
	}
}
