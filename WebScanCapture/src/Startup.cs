/*
 * Sets up the OWIN pipeline: it reads domain.xml from common application data and DES-decrypts it
 * with the values from Keys. Each domain element's text becomes a lowercased allowed CORS origin,
 * under a policy that accepts any header and method with credentials. SignalR is then mapped. If
 * no origins are found, or any step throws, a message box shows the exception and neither CORS nor
 * SignalR is registered.
 */
using Microsoft.Owin;
using Microsoft.Owin.Cors;
using Owin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Web.Cors;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;

namespace WebScanCapture
{
    public class Startup
    {

        private string domainXmlPath;
        private List<string> domainList;

        public void Configuration(IAppBuilder app)
        {
            try
            {
                // The list and the path must be set before GetOriginDomains runs, because that
                // method reads both.
                domainList = new List<string>();

                //Retrieve URL from xml file.
                domainXmlPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                    "\\WELSAVO\\WebScan\\config\\domain.xml";

                CorsPolicy policy = new CorsPolicy
                {
                    AllowAnyHeader = true,
                    AllowAnyMethod = true,
                    SupportsCredentials = true
                };

                this.GetOriginDomains();

                // The list is empty when the file is missing or holds no domain elements. The
                // throw sends control to the catch below, so setup stops before SignalR is mapped.
                if (domainList.Count == 0)
                {
                    throw new Exception("No origin domains have been specified.");
                }
                else
                {
                    for (var count = 0; count < domainList.Count; count++)
                    {
                        policy.Origins.Add(domainList[count]);
                    }
                }

                // The resolver hands back the same policy object for every request.
                app.UseCors(new CorsOptions
                {
                    PolicyProvider = new CorsPolicyProvider
                    {
                        PolicyResolver = context => Task.FromResult(policy)
                    }
                });

                app.MapSignalR();
            }
            catch (Exception ex)
            {
                // Decryption failures, malformed XML and file errors also end up here.
                MessageBox.Show("WebScan Configuration Exception: " + ex.ToString());
            }
        }

        //Get the domains
        private void GetOriginDomains()
        {
            // A missing file returns quietly with an empty list, and Configuration then reports
            // it.
            if (File.Exists(domainXmlPath))
            {
                var Key = Keys.GetKeyString();
                var IV = Keys.GetVectString();
                string xmlString;

                // ASCII gives one byte per character, so each eight-character string yields the
                // eight bytes DES requires.
                var desEncryption = new DESCryptoServiceProvider
                {
                    Key = System.Text.ASCIIEncoding.ASCII.GetBytes(Key),
                    IV = System.Text.ASCIIEncoding.ASCII.GetBytes(IV)
                };

                using (var fileStream = new FileStream(domainXmlPath, FileMode.Open, FileAccess.Read))
                {
                    var cryptoTransform = desEncryption.CreateDecryptor();
                    var cryptoStream = new CryptoStream(fileStream, cryptoTransform, CryptoStreamMode.Read);
                    // A wrong key or corrupt file surfaces as an exception here or in LoadXml.
                    xmlString = new StreamReader(cryptoStream).ReadToEnd();
                    cryptoStream.Close();
                    fileStream.Close();
                }

                var xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xmlString);

                var domainNodeList = xmlDocument.GetElementsByTagName("domain");

                if (domainNodeList.Count == 0)
                {
                    return;
                }
                else
                {
                    for (var count = 0; count < domainNodeList.Count; count++)
                    {
                        // Text is lowercased and added without trimming or duplicate checks.
                        domainList.Add(domainNodeList[count].InnerText.ToLower());
                    }
                }
            }
        }
    }
}
