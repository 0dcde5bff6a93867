/*
 * Holds a user name, password, machine name and domain name as four independently settable string
 * properties with no checks; as a struct it is copied by value, and a default instance has all
 * four null.
 */
namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Summary description for MachineCredentials.
	/// </summary>
	public struct MachineCredentials
	{
		
		private string _sUserName;
		private string _sPassword;
		private string _sMachineName;
		private string _sDomainName;

		public string UserName
		{
			get
			{
				return _sUserName;
			}
			set
			{
				_sUserName=value;
			}
		}

		public string Password
		{
			get
			{
				return _sPassword;
			}
			set
			{
				_sPassword=value;
			}
		}
		
		public string MachineName
		{
			get
			{
				return _sMachineName;
			}
			set
			{
				_sMachineName=value;
			}
		}
		
		public string DomainName
		{
			get
			{
				return _sDomainName;
			}
			set
			{
				_sDomainName=value;
			}
		}

	
	}
}
