/*
 * Client-side SOAP access to the backup web service: ArbusWorld derives from
 * SoapHttpClientProtocol, and each of its methods passes its own name and its arguments, in
 * declared order, to Invoke, then casts what comes back. The data classes carry the service
 * namespace in XmlType or XmlRoot, so the XML serializer reads and writes elements the service
 * recognises. WebCallManager.CreateBackupService builds the proxy, setting its Url, Proxy and
 * AuthenticationHeaderValue, and WebCallManager.Call wraps each call so that WebException and
 * SoapException come out as the product's exceptions.
 */
using System;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Lorneno.Client.Base.WebServiceProxy
{
    /// <summary>
    /// The SOAP header every call but Login carries: the member's login e-mail and
    /// password hash.
    /// </summary>
    [XmlRoot(Namespace = ArbusWorld.ServiceNamespace)]
    public class AuthenticationHeader : SoapHeader
    {
        /// <summary>
        /// WebCallManager.CreateHeader fills both fields from the member kept at the last sign-in,
        /// or else from the membership section of Config.xml.
        /// </summary>
        public string LoginID;
        public string Password;
    }

    /// <summary>
    /// The answer to a sign-in: Status is Success, WrongCredentials or AccountDeactivated.
    /// </summary>
    [XmlType(Namespace = ArbusWorld.ServiceNamespace)]
    public class LoginResult
    {
        public string Status;
        public string MemberID;
        public string MemberShipID;
        public string LoginID;
        public string FirstName;
    }

    /// <summary>
    /// A member's subscription as the service reports it, in bytes.
    /// </summary>
    [XmlType(Namespace = ArbusWorld.ServiceNamespace)]
    public class MemberShipInfo
    {
        public long SpaceAllocated;
        public long SpaceOccupied;
        public long Balance;
        public DateTime ExpirationDate;
    }

    /// <summary>
    /// A machine of the member as the service keeps it.
    /// </summary>
    [XmlType(Namespace = ArbusWorld.ServiceNamespace)]
    public class DeviceRecord
    {
        public string DeviceID;
        public string Name;
        public string Description;
        public string OSVersion;
        public string SystemName;
    }

    /// <summary>
    /// One upload of a file: Full (compressed and encrypted) or Delta (the difference to the
    /// version before).
    /// </summary>
    [XmlType(Namespace = ArbusWorld.ServiceNamespace)]
    public class FileVersion
    {
        /// <summary>
        /// Number is the version's position in the file's history; Kind holds the strings Full or
        /// Delta as text, not as an enum.
        /// </summary>
        public int Number;
        public string Kind;
        public DateTime Uploaded;
        public long StoredSize;
    }

    /// <summary>
    /// A backed-up file as the service keeps it.
    /// </summary>
    [XmlType(Namespace = ArbusWorld.ServiceNamespace)]
    public class ServerFile
    {
        public string FileID;
        public string ClientLocation;
        public string Name;
        public string Keywords;
        public string Description;
        public string Reserved0;
        public long Size;
        public DateTime Modified;
        /// <summary>
        /// The file's uploads, one FileVersion for each.
        /// </summary>
        public FileVersion[] Versions;
        public DateTime LastUploaded;
    }

    /// <summary>
    /// The proxy of the backup web service (arbusworld.asmx).
    /// </summary>
    [WebServiceBinding(Name = "ArbusWorldSoap", Namespace = ArbusWorld.ServiceNamespace)]
    public class ArbusWorld : SoapHttpClientProtocol
    {
        /// <summary>
        /// One value is shared by the binding, the request and response namespaces of every method,
        /// and the XML types; a value different from the server's breaks the serialization of every
        /// call.
        /// </summary>
        public const string ServiceNamespace = "urn:lorneno-server:arbusworld";
        /// <summary>
        /// Every SOAPAction is this prefix followed by the method name, for example
        /// urn:lorneno-server:arbusworld/Login.
        /// </summary>
        private const string Action = ServiceNamespace + "/";

        /// <summary>
        /// The framework finds this public field through the name given in each SoapHeader
        /// attribute, so renaming it also means changing those strings; whatever it holds when a
        /// method runs is what goes into that request's header.
        /// </summary>
        public AuthenticationHeader AuthenticationHeaderValue;

        public ArbusWorld(string sUrl)
        {
            // Every call is posted to this address; WebCallManager passes in the configured
            // BackupServiceAddress.
            this.Url = sUrl;
        }

        /// <summary>
        /// Login alone has no SoapHeader attribute, so the login and password it receives are sent
        /// as parameters and not as the header.
        /// </summary>
        [SoapDocumentMethod(Action + "Login", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public LoginResult Login(string sLoginID, string sPassword)
        {
            // Invoke returns an object array whose element 0 is the method's return value; the
            // cast has to match the type the response is deserialized into.
            return (LoginResult)Invoke("Login", new object[] { sLoginID, sPassword })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "GetMemberShip", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public MemberShipInfo GetMemberShip(string sMemberID)
        {
            return (MemberShipInfo)Invoke("GetMemberShip", new object[] { sMemberID })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "GetDevices", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public DeviceRecord[] GetDevices(string sMemberID)
        {
            return (DeviceRecord[])Invoke("GetDevices", new object[] { sMemberID })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "AddDevice", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public void AddDevice(string sMemberID, DeviceRecord objDevice)
        {
            // A void method, so the array Invoke returns is ignored.
            Invoke("AddDevice", new object[] { sMemberID, objDevice });
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "GetServerImage", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public ServerFile[] GetServerImage(string sMemberID, DateTime dtSince)
        {
            return (ServerFile[])Invoke("GetServerImage", new object[] { sMemberID, dtSince })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "GetServerFile", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public ServerFile GetServerFile(string sMemberID, string sFileID)
        {
            return (ServerFile)Invoke("GetServerFile", new object[] { sMemberID, sFileID })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "UploadChunk", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public void UploadChunk(string sMemberID, string sFileID, string sUploadKey, [XmlElement(DataType = "base64Binary")] byte[] arrChunk)
        {
            // The XmlElement attribute with base64Binary makes the chunk travel as base64 text
            // inside the SOAP body.
            Invoke("UploadChunk", new object[] { sMemberID, sFileID, sUploadKey, arrChunk });
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "CommitUpload", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public ServerFile CommitUpload(string sMemberID, ServerFile objFile, string sUploadKey, string sKind, int nBaseVersion)
        {
            // Shares the sUploadKey parameter with UploadChunk; nBaseVersion is an int like
            // FileVersion.Number.
            return (ServerFile)Invoke("CommitUpload", new object[] { sMemberID, objFile, sUploadKey, sKind, nBaseVersion })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "DownloadChunk", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] DownloadChunk(string sMemberID, string sFileID, int nVersion, long lOffset, int nCount)
        {
            // lOffset is a long, so it can reach positions past int.MaxValue; nCount is an int,
            // which caps a single chunk at int.MaxValue bytes.
            return (byte[])Invoke("DownloadChunk", new object[] { sMemberID, sFileID, nVersion, lOffset, nCount })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "DeleteFiles", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public int DeleteFiles(string sMemberID, string[] arrFileIDs)
        {
            // The service's count comes back boxed, and the cast unboxes it as an int.
            return (int)Invoke("DeleteFiles", new object[] { sMemberID, arrFileIDs })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "DeleteFilesByExtension", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public int DeleteFilesByExtension(string sMemberID, string[] arrExtensions)
        {
            return (int)Invoke("DeleteFilesByExtension", new object[] { sMemberID, arrExtensions })[0];
        }

        [SoapHeader("AuthenticationHeaderValue")]
        [SoapDocumentMethod(Action + "SynchronizeFiles", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace)]
        public int SynchronizeFiles(string sMemberID, ServerFile[] arrFiles)
        {
            return (int)Invoke("SynchronizeFiles", new object[] { sMemberID, arrFiles })[0];
        }
    }
}
