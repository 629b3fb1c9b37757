/*
 * Builds the WCF client pieces for a SOAP service secured with mutual X.509 certificates: a custom
 * binding, an endpoint address tied to a DNS identity, and client credentials loaded from
 * certificate files. ParseXMLSettings reads the service certificate path and DNS identity from the
 * settings' IntegrationData XML by way of GetKeyValuePairDictionary, which turns each setting
 * element into a dictionary entry.
 */
using ExternalIntegration.InterfaceModule;
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.IO;


namespace ExternalIntegration.ConnectModule.v1
{
    public static class ConnectHelper
    {
        /// <summary>
        /// Gets the binding for the webservice client
        /// </summary>
        /// <returns></returns>
        private static Binding GetBinding()
        {
            var binding = new CustomBinding();

            // Each side signs with its own certificate and encrypts for the other's. Key
            // derivation and signature confirmation are off, Lax lets header elements come in any
            // order, and the reply may carry its signing token inside the message.
            var security = (AsymmetricSecurityBindingElement)SecurityBindingElement.CreateMutualCertificateBindingElement(MessageSecurityVersion.WSSecurity10WSTrustFebruary2005WSSecureConversationFebruary2005WSSecurityPolicy11BasicSecurityProfile10);
            security.SecurityHeaderLayout = SecurityHeaderLayout.Lax;
            security.SetKeyDerivation(false);
            security.RequireSignatureConfirmation = false;
            security.AllowSerializedSigningTokenOnReply = true;
            binding.Elements.Add(security);

            // 0x190000 is 1,638,400 characters for the XML reader's name table quota.
            var encoding = new TextMessageEncodingBindingElement(MessageVersion.Soap11, UTF8Encoding.UTF8);
            encoding.ReaderQuotas.MaxNameTableCharCount = 0x190000;
            binding.Elements.Add(encoding);

            // The transport element is added last because WCF requires it to close a custom
            // binding's stack, after security and encoding.
            var transport = new HttpsTransportBindingElement()
            {
                RequireClientCertificate = false,
                MaxReceivedMessageSize = int.MaxValue,//2147483647 = 2GB!!!
                MaxBufferSize = int.MaxValue,//2147483647 = 2GB!!!
            };
            binding.Elements.Add(transport);

            return binding;
        }
        /// <summary>
        /// Gets the endpoint address for the soap service
        /// </summary>
        /// <param name="endpointUrl"></param>
        /// <param name="dnsIdentity"></param>
        /// <returns></returns>
        private static EndpointAddress GetEndpoint(string endpointUrl, string dnsIdentity)
        {
            // WCF checks the DNS identity against the name in the service certificate. The empty
            // array means no extra address headers are sent.
            return new EndpointAddress(new Uri(endpointUrl), EndpointIdentity.CreateDnsIdentity(dnsIdentity), new AddressHeader[0]);
        }
        /// <summary>
        /// Parses the XML settings into the relevant variables
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="serviceCertificatePath"></param>
        /// <param name="dnsIdentity"></param>
        private static void ParseXMLSettings(ExternalIntegrationSettings settings, out string serviceCertificatePath, out string dnsIdentity)
        {
            // The indexers throw KeyNotFoundException if either setting is absent.
            var dict = GetKeyValuePairDictionary(settings.IntegrationData);
            dnsIdentity = dict["DNSIdentity"];
            serviceCertificatePath = dict["ServiceCertificatePath"];
        }
        /// <summary>
        /// Sets the credentials for the WS client
        /// </summary>
        /// <param name="auth"></param>
        /// <param name="serviceCertificate"></param>
        /// <param name="credentials"></param>
        private static void SetCredentials(ExternalIntegrationAuthentication auth, string serviceCertificate, ClientCredentials credentials)
        {

            // The client certificate file is opened with a password, while the service certificate
            // file is loaded without one.
            credentials.ClientCertificate.Certificate = new X509Certificate2(auth.CertificatePath, auth.CertificatePasswordDecrypted);

            credentials.ServiceCertificate.DefaultCertificate = new X509Certificate2(serviceCertificate);
        }
        /// <summary>
        /// Gets the Key/Value pairs from the xml 
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        private static Dictionary<string, string> GetKeyValuePairDictionary(string xml)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Any element named exactly "setting" adds an entry, at any depth. A duplicate key
            // makes Add throw ArgumentException, a missing key attribute throws
            // ArgumentNullException, and a missing value is stored as null.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            using (var reader = XmlReader.Create(stream))
                while (reader.Read())
                    if (reader.NodeType == XmlNodeType.Element)
                        if (reader.Name.Equals("setting"))
                        {
                            var key = reader.GetAttribute("key");
                            var val = reader.GetAttribute("value");
                            dic.Add(key, val);
                        }

            return dic;
        }
    }
}
