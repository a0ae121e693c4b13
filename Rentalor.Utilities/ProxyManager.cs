using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace Rentalor.Utilities
{
    /// <summary>
    /// XmlSerializer writes only public read/write properties, so the config file holds UserName,
    /// the protected password and Address but never the WebProxy itself.
    /// </summary>
    [Serializable]
    public class ProxyManager
    {
        private WebProxy proxy;

        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// The password as the config file holds it: encrypted for the current user with DPAPI.
        /// </summary>
        public string ProtectedPassword
        {
            get { return Password == null ? null : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Password), null, DataProtectionScope.CurrentUser)); }
            set { Password = value == null ? null : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser)); }
        }

        /// <summary>
        /// XmlSerializer writes the password only in its protected form; a plain one in an older
        /// file is still read.
        /// </summary>
        public bool ShouldSerializePassword()
        {
            return false;
        }

        public string Address { get; set; }

        /// <summary>
        /// A null or empty address gives a WebProxy with no address; local addresses bypass the
        /// proxy.
        /// </summary>
        public ProxyManager(string address, NetworkCredential credentials)
        {
            // set the actual address of the proxy
            if (!string.IsNullOrEmpty(address))
            {
                proxy = new WebProxy(address, true);
            }
            else
                proxy = new WebProxy();

            // A null credentials throws at the UserName read, after the null has already been
            // assigned to the proxy.
            try
            {
                proxy.Credentials = credentials;
                UserName = credentials.UserName;
                Password = credentials.Password;
                Address = address;
            }
            catch
            {
                // if something didn't go as planned
                // reset everything
                proxy.Credentials = new NetworkCredential();
                // Every field is blanked on failure so the stored values never disagree with the
                // proxy's credentials.
                UserName = "";
                Password = "";
                Address = "";
            }
        }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create this type.
        /// </summary>
        public ProxyManager()
        {
            proxy = new WebProxy();
        }

        public void SetToSystemProxy()
        {
            // we have to provide some valid URL to determine
            // the proxy that the system is using.
            Uri base_url = new Uri("https://rentalor.com/");
            Uri proxy_url = WebRequest.DefaultWebProxy.GetProxy(base_url);
            // GetProxy returns the URL itself when the system proxy bypasses it, which means no
            // proxy is in use.
            if (proxy_url == base_url)
                proxy = new WebProxy(); // no proxy
            else
                proxy = new WebProxy(proxy_url.ToString());
            // The system proxy is reached with the logged-on user's Windows credentials.
            proxy.UseDefaultCredentials = true;
        }

        private static string ConfigFilePath
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    Path.Combine("Rentalor", "proxy.config.xml"));
            }
        }

        public void WriteToConfigFile()
        {
            string proxyConfigFilePath = ConfigFilePath;

            XmlSerializer serializer = new XmlSerializer(typeof(ProxyManager));
            try
            {
                // FileMode.Create overwrites an existing file; the Rentalor folder is created first
                // when it is missing.
                Directory.CreateDirectory(Path.GetDirectoryName(proxyConfigFilePath));
                using (var proxyConfigFile = new FileStream(proxyConfigFilePath, FileMode.Create))
                {
                    serializer.Serialize(proxyConfigFile, this);
                }
            }
            catch
            {
            }
        }

        public static ProxyManager FromConfigFile()
        {
            // Without a saved file this returns null, so callers fall back to their default proxy.
            if (!File.Exists(ConfigFilePath))
            {
                return null;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(ProxyManager));
            using (var proxyConfigFile = File.OpenRead(ConfigFilePath))
            {
                ProxyManager saved = (ProxyManager)serializer.Deserialize(proxyConfigFile);
                return new ProxyManager(saved.Address, new NetworkCredential(saved.UserName, saved.Password));
            }
        }

        public WebProxy Proxy { get { return proxy; } }
    }
}
