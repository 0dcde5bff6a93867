using System;
using System.Net;
using System.Windows.Forms;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// The program's start: the hidden agent form with its tray icon.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			ServicePointManager.CertificatePolicy = new GenericCertificatePolicy();
			LornenoAgent.StartAgent();
		}
	}
}
