/*
 * Holds the connection settings for one server entry and derives two URLs from them, the service
 * URL and the cache website URL. Both are rebuilt whenever the server address, the port, or the
 * matching file or folder name is set. The password is kept only in encrypted form through
 * StringEncrypter: the plain Password property encrypts on set, decrypts on get and is excluded
 * from XML serialization, so only PasswordEncrypted is written. The class is XML-serializable
 * through its parameterless constructor and setters, and it can be cloned through ICloneable.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ObnoLio
{
    [XmlRoot("ObnoLioDetails")]
    [Serializable]
    public class ObnoLioDetails : ICloneable
    {
        private string name_;
        private string serverAddress_;
        private string port_;
        private string serviceFileName_;
        private string cacheWebsiteFolder_;
        private string serviceUrl_;
        private string cacheWebsiteUrl_;
        private string userName_;

        /// <summary>
        /// isPasswordStringEncrypted selects whether passwordString is stored as is or first
        /// encrypted through the Password setter. The URLs are built last, after all their parts
        /// have been assigned.
        /// </summary>
        public ObnoLioDetails(string obnolioName, string obnolioServerAddress, string obnolioPort, string obnolioServiceFileName, string shapepaceCacheWebsiteFolder, 
                                 string userName, string passwordString, bool isPasswordStringEncrypted)
        {
            name_ = obnolioName;
            serverAddress_ = obnolioServerAddress;
            port_ = obnolioPort;
            serviceFileName_ = obnolioServiceFileName;
            cacheWebsiteFolder_ = shapepaceCacheWebsiteFolder;

            userName_ = userName;       
            if (isPasswordStringEncrypted)
                PasswordEncrypted = passwordString;
            else
                Password = passwordString;

            serviceUrl_ = GenerateServiceUrl(serverAddress_, port_, serviceFileName_);
            cacheWebsiteUrl_ = GenerateCacheWebsiteUrl(serverAddress_, port_, cacheWebsiteFolder_);
        }

        // Default constructor without params needed for .NET Xml serialize
        public ObnoLioDetails()
        {    
        }

        public String Name
        {
            get { return name_; }
            set { name_ = value; }
        }

        public String ServerAddress
        {
            get { return serverAddress_; }
            set 
            { 
                serverAddress_ = value;
                // Each rebuild passes the current server address to StripHttpPrefix, which
                // dereferences it. The address must therefore be non-null before this setter, or
                // the Port, ServiceFileName or CacheWebsiteFolder setters, run.
                serviceUrl_ = GenerateServiceUrl(serverAddress_, port_, serviceFileName_);
                cacheWebsiteUrl_ = GenerateCacheWebsiteUrl(serverAddress_, port_, cacheWebsiteFolder_);
            }
        }

        public String ServiceFileName
        {
            get { return serviceFileName_; }
            set 
            { 
                serviceFileName_ = value;
                serviceUrl_ = GenerateServiceUrl(serverAddress_, port_, serviceFileName_);
            }
        }

        public String CacheWebsiteFolder
        {
            get { return cacheWebsiteFolder_; }
            set
            {
                cacheWebsiteFolder_ = value;
                cacheWebsiteUrl_ = GenerateCacheWebsiteUrl(serverAddress_, port_, cacheWebsiteFolder_);
            }
        }

        public String Port
        {
            get { return port_; }
            set 
            { 
                port_ = value; 
                serviceUrl_ = GenerateServiceUrl(serverAddress_, port_, serviceFileName_);
                cacheWebsiteUrl_ = GenerateCacheWebsiteUrl(serverAddress_, port_, cacheWebsiteFolder_);
            }
        }

        /// <summary>
        /// Read-only, so XmlSerializer does not write it. After deserialization it holds whatever
        /// the last setter computed.
        /// </summary>
        public String ServiceUrl
        {
            get { return serviceUrl_; }
        }

        public String CacheWebsiteUrl
        {
            get { return cacheWebsiteUrl_; }
        }

        public String UserName
        {
            get { return userName_; }
            set { userName_ = value; }
        }

        [XmlIgnore]
        public String Password
        {
            // If PasswordEncrypted is null, or cannot be decrypted on this machine, DecryptString
            // returns an empty SecureString and this returns an empty string.
            get { return StringEncrypter.ToInsecureString(StringEncrypter.DecryptString(this.PasswordEncrypted)); }
            set { PasswordEncrypted = StringEncrypter.EncryptString(StringEncrypter.ToSecureString(value)); }
        }

        public String PasswordEncrypted
        {
            get; set;
        }

        static private String StripHttpPrefix(String address)
        {
            if (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                return address.Substring("http://".Length);
            return address;
        }

        static private String GenerateServiceUrl(String obnolioServerAddress, String obnolioPort, String obnolioServiceFilename)
        {
            string url = "http://" + StripHttpPrefix(obnolioServerAddress).TrimEnd("/".ToCharArray()) + ":" + obnolioPort + "/" + obnolioServiceFilename;
            return url;
        }

        static private String GenerateCacheWebsiteUrl(String obnolioServerAddress, String obnolioPort, String shapepaceCacheWebsiteFolder)
        {
            string url = "http://" + StripHttpPrefix(obnolioServerAddress).TrimEnd("/".ToCharArray()) + ":" + obnolioPort + "/" + shapepaceCacheWebsiteFolder + "/";
            return url;
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            // Explicit implementation, so callers must cast to ICloneable. The decrypted password
            // is passed with the flag false, so the constructor encrypts it again for the copy.
            return new ObnoLioDetails(Name, ServerAddress, Port, ServiceFileName, CacheWebsiteFolder, UserName, Password, false);
        }

        #endregion
    }
}
