using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using System.Xml;

namespace Implementationen.WebService.Host
{
    /// <summary>
    /// Opens the web service at the address of the ServiceAdresse setting and runs until stopped.
    /// </summary>
    public static class Programm
    {
        public static void Main()
        {
            var adresse = new Uri(ConfigurationManager.AppSettings["ServiceAdresse"]);
            var host = new ServiceHost(typeof(WebServiceDienst), adresse);
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
            host.AddServiceEndpoint(typeof(IWebServiceDienst), binding, string.Empty);
            host.Open();
            Console.WriteLine("Web service: " + adresse);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
