using System;
using Lorneno.Common;
namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
    /// This class holds the credentials used to access an archival media
	/// </summary>
    [EntityMap("ARCHIVALMEDIACREDENTIAL")]	
	public class ArchivalMediaCredential: DataObject	
	{
        /// <summary>
        /// One credential row belongs to the medium named by ArchivalMediaID.
        /// </summary>
        private string strArchivalMediaID;
        private string strArchivalMediaCredentialsID;
        private string strDomainName;
        private string strMachineName;
        private string strUserName;
        /// <summary>
        /// Held as a plain string in memory, and mapped to the PASSWORD1 column.
        /// </summary>
        private string strPassword;

        /// <summary>
        /// This constructor initializes the ArchivalMediaCredential Object
        /// </summary>
        public ArchivalMediaCredential() : base()
        {
        }// constructor ArchivalMediaCredential
       
        /// <summary>
        /// This property gets and sets ArchivalMediaID
        /// </summary>
        [PropertyMap("ARCHIVALMEDIAID")]
        public string ArchivalMediaID
        {
            get
            {
                return strArchivalMediaID;
            }
            set
            {
                strArchivalMediaID = value;
            }
        }//Property ArchivalMediaID

        /// <summary>
        /// This property gets and sets ArchivalMediaCredentialID
        /// </summary>
        [PropertyMap("ARCHIVALMEDIACREDENTIALID")]
        public string ArchivalMediaCredentialsID
        {
            // The property name ends in "s" but the column is ARCHIVALMEDIACREDENTIALID; renaming
            // the property changes only the code side.
            get
            {
                return strArchivalMediaCredentialsID;
            }
            set
            {
                strArchivalMediaCredentialsID = value;
            }
        }//Property ArchivalMediaCredentialID

        /// <summary>
        /// This property gets and sets DomainName
        /// </summary>
        [PropertyMap("DOMAINNAME")]
        public string DomainName
        {
            get
            {
                return strDomainName;
            }
            set
            {
                strDomainName = value;
            }
        }//Property DomainName

        /// <summary>
        /// This property gets and sets MachineName
        /// </summary>
        [PropertyMap("MACHINENAME")]
        public string MachineName
        {
            get
            {
                return strMachineName;
            }
            set
            {
                strMachineName = value;
            }
        }//Property MachineName

        /// <summary>
        /// This property gets and sets UserName
        /// </summary>
        [PropertyMap("USERNAME")]
        public string UserName
        {
            get
            {
                return strUserName;
            }
            set
            {
                strUserName = value;
            }
        }//Property UserName

        /// <summary>
        /// This property gets and sets Password
        /// </summary>
        [PropertyMap("PASSWORD1")]
        public string Password
        {
            get
            {
                return strPassword;
            }
            set
            {
                strPassword = value;
            }
        }//Property Password
    }
}
