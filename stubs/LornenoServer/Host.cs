// Stand-in for the Lorneno web services (the server behind http://HOST/LornenoServer/*.asmx): a console
// program that hosts the ASP.NET web-service site in site/ in-process and hands it every HttpListener
// request on 127.0.0.1:<port>. The services keep their data in the data folder named on the command line
// (see Storage).
//
//   mono LornenoServer.exe <port> <data folder>                              serves until killed
//   mono LornenoServer.exe add-account <data folder> <e-mail> <password>     adds an account
//
// Adding another service: put site/<name>.asmx (served as /LornenoServer/<name>.asmx) holding
// <%@ WebService Language="C#" Class="Lorneno.Server.Stub.<Class>" %> and write <Class> here, a
// System.Web.Services.WebService subclass marked [WebService] whose [WebMethod]s use Storage.Current.
// A GET of any other path answers the file of that name (after /LornenoServer/) in <data folder>/www.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Lorneno.Server.Stub
{
	/// <summary>
	/// The console program: starts the site and serves HTTP requests to it.
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length == 4 && args[0] == "add-account")
			{
				new Storage(Path.GetFullPath(args[1])).AddAccount(args[2], args[3]);
				return 0;
			}
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: LornenoServer <port> <data folder> | add-account <data folder> <e-mail> <password>");
				return 2;
			}
			int nPort = int.Parse(args[0]);
			string sData = Path.GetFullPath(args[1]);
			Directory.CreateDirectory(sData);

			string sSite = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
			CopyIntoBin(sSite);
			WebHost objHost = (WebHost)ApplicationHost.CreateApplicationHost(typeof(WebHost), "/LornenoServer", sSite);
			objHost.Start(sData);

			HttpListener objListener = new HttpListener();
			objListener.Prefixes.Add("http://127.0.0.1:" + nPort + "/");
			objListener.Start();
			Console.WriteLine("LornenoServer listening on http://127.0.0.1:" + nPort + "/LornenoServer/");
			while (true)
			{
				HttpListenerContext objContext = objListener.GetContext();
				// A thread of its own: the request waits for the ASP.NET runtime, which works on the pool.
				Thread objThread = new Thread(delegate() { Serve(objHost, sData, objContext); });
				objThread.IsBackground = true;
				objThread.Start();
			}
		}

		/// <summary>
		/// ASP.NET loads the site's classes from the .dll files of its bin folder: this assembly is put
		/// there as LornenoServer.dll (through a new file, so that a copy another instance runs stays whole).
		/// </summary>
		private static void CopyIntoBin(string sSite)
		{
			string sSource = typeof(Program).Assembly.Location;
			string sBin = Path.Combine(sSite, "bin");
			string sTarget = Path.Combine(sBin, Path.GetFileNameWithoutExtension(sSource) + ".dll");
			Directory.CreateDirectory(sBin);
			if (File.Exists(sTarget) && new FileInfo(sTarget).Length == new FileInfo(sSource).Length
				&& File.GetLastWriteTimeUtc(sTarget) >= File.GetLastWriteTimeUtc(sSource))
				return;
			string sTemp = sTarget + "." + System.Diagnostics.Process.GetCurrentProcess().Id;
			File.Copy(sSource, sTemp, true);
			if (File.Exists(sTarget))
				File.Delete(sTarget);
			File.Move(sTemp, sTarget);
		}

		private static void Serve(WebHost objHost, string sData, HttpListenerContext objContext)
		{
			HttpListenerRequest objRequest = objContext.Request;
			HttpListenerResponse objResponse = objContext.Response;
			try
			{
				string sPath = objRequest.Url.AbsolutePath;
				if (objRequest.HttpMethod == "GET" && !sPath.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
				{
					ServeFile(sData, sPath, objResponse);
					return;
				}
				byte[] arrBody;
				using (MemoryStream objBody = new MemoryStream())
				{
					objRequest.InputStream.CopyTo(objBody);
					arrBody = objBody.ToArray();
				}
				string sQuery = objRequest.Url.Query.TrimStart('?');
				HostAnswer objAnswer = objHost.Process(objRequest.HttpMethod, PageOf(sPath), sQuery,
					objRequest.ContentType, objRequest.Headers["SOAPAction"], arrBody);
				objResponse.StatusCode = objAnswer.Status;
				if (objAnswer.ContentType != null)
					objResponse.ContentType = objAnswer.ContentType;
				objResponse.ContentLength64 = objAnswer.Body.Length;
				objResponse.OutputStream.Write(objAnswer.Body, 0, objAnswer.Body.Length);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				objResponse.StatusCode = 500;
			}
			finally
			{
				objResponse.Close();
			}
		}

		/// <summary>
		/// The path of a request within the site (/LornenoServer/x.asmx is x.asmx), with no leading '/'.
		/// </summary>
		private static string PageOf(string sPath)
		{
			string sName = sPath.TrimStart('/');
			if (sName.StartsWith("LornenoServer/", StringComparison.OrdinalIgnoreCase))
				sName = sName.Substring("LornenoServer/".Length);
			return sName;
		}

		/// <summary>
		/// A plain file of the data folder's www/ subfolder (an update manifest and its files).
		/// </summary>
		private static void ServeFile(string sData, string sPath, HttpListenerResponse objResponse)
		{
			string sName = PageOf(sPath);
			string sFile = Path.GetFullPath(Path.Combine(sData, "www", sName));
			if (sName.Length == 0 || !sFile.StartsWith(Path.Combine(sData, "www")) || !File.Exists(sFile))
			{
				objResponse.StatusCode = 404;
				return;
			}
			byte[] arrContent = File.ReadAllBytes(sFile);
			objResponse.ContentType = "application/octet-stream";
			objResponse.ContentLength64 = arrContent.Length;
			objResponse.OutputStream.Write(arrContent, 0, arrContent.Length);
		}
	}

	/// <summary>
	/// An HTTP answer handed back across the application domains.
	/// </summary>
	[Serializable]
	public class HostAnswer
	{
		public int Status = 200;
		public string ContentType;
		public byte[] Body = new byte[0];
	}

	/// <summary>
	/// Lives in the site's application domain: runs each request through the ASP.NET runtime.
	/// </summary>
	public class WebHost : MarshalByRefObject
	{
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// Names the data folder the services keep their data in.
		/// </summary>
		public void Start(string sData)
		{
			Storage.Current = new Storage(sData);
		}

		public HostAnswer Process(string sVerb, string sPage, string sQuery, string sContentType, string sSoapAction, byte[] arrBody)
		{
			WorkerRequest objRequest = new WorkerRequest(sVerb, sPage, sQuery, sContentType, sSoapAction, arrBody);
			HttpRuntime.ProcessRequest(objRequest);
			objRequest.Done.WaitOne();
			return objRequest.Response;
		}
	}

	/// <summary>
	/// One request as the ASP.NET runtime reads it: verb, page, query, the body and the headers a SOAP
	/// call needs; collects the status, content type and body it answers.
	/// </summary>
	public class WorkerRequest : SimpleWorkerRequest
	{
		private readonly string _sVerb;
		private readonly string _sContentType;
		private readonly string _sSoapAction;
		private readonly byte[] _arrBody;
		private readonly MemoryStream _objOutput = new MemoryStream();
		public readonly HostAnswer Response = new HostAnswer();
		public readonly ManualResetEvent Done = new ManualResetEvent(false);

		public WorkerRequest(string sVerb, string sPage, string sQuery, string sContentType, string sSoapAction, byte[] arrBody)
			: base(sPage, sQuery, TextWriter.Null)
		{
			_sVerb = sVerb;
			_sContentType = sContentType;
			_sSoapAction = sSoapAction;
			_arrBody = arrBody;
		}

		public override string GetHttpVerbName()
		{
			return _sVerb;
		}

		public override string GetKnownRequestHeader(int index)
		{
			if (index == HeaderContentType)
				return _sContentType;
			if (index == HeaderContentLength)
				return _arrBody.Length.ToString();
			return base.GetKnownRequestHeader(index);
		}

		public override string GetUnknownRequestHeader(string name)
		{
			if (string.Equals(name, "SOAPAction", StringComparison.OrdinalIgnoreCase))
				return _sSoapAction;
			return base.GetUnknownRequestHeader(name);
		}

		public override string[][] GetUnknownRequestHeaders()
		{
			return _sSoapAction == null ? new string[0][] : new string[][] { new string[] { "SOAPAction", _sSoapAction } };
		}

		public override byte[] GetPreloadedEntityBody()
		{
			return _arrBody;
		}

		public override bool IsEntireEntityBodyIsPreloaded()
		{
			return true;
		}

		public override int GetTotalEntityBodyLength()
		{
			return _arrBody.Length;
		}

		public override int GetPreloadedEntityBodyLength()
		{
			return _arrBody.Length;
		}

		public override void SendStatus(int statusCode, string statusDescription)
		{
			Response.Status = statusCode;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			if (index == HeaderContentType)
				Response.ContentType = value;
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
				Response.ContentType = value;
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			_objOutput.Write(data, 0, length);
		}

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream objFile = File.OpenRead(filename))
			{
				objFile.Seek(offset, SeekOrigin.Begin);
				byte[] arrData = new byte[length];
				int nRead = objFile.Read(arrData, 0, arrData.Length);
				_objOutput.Write(arrData, 0, nRead);
			}
		}

		public override void FlushResponse(bool finalFlush)
		{
		}

		public override void EndOfRequest()
		{
			Response.Body = _objOutput.ToArray();
			Done.Set();
		}
	}
}
