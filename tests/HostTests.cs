/*
 * The built Backend.exe is started under mono as a separate process, and its address is read from
 * its first console line. Handwritten SOAP 1.1 envelopes are then posted to it with WebClient.
 * Each test gets its own process, which Dispose kills.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The started program: SOAP over HTTP at its configured address.
    /// </summary>
    public class HostTests : IDisposable
    {
        private readonly Process _Programm;
        private readonly string _Adresse;

        public HostTests()
        {
            // Standard output is redirected so the constructor can read the line Main prints after
            // host.Open(). ReadLine blocks until then, so tests start only once the service
            // accepts calls.
            _Programm = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Backend.exe")) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Error output is read and thrown away asynchronously, so a full stderr pipe cannot
            // stall the child process.
            _Programm.ErrorDataReceived += (s, e) => { };
            _Programm.BeginErrorReadLine();
            // Removes the "Web service: " prefix that Main prints, which leaves the bare address.
            _Adresse = _Programm.StandardOutput.ReadLine().Replace("Web service: ", string.Empty);
            TestDatenbank.Leere("wlie");
        }

        [Fact]
        public void SoapAufruf_LiefertLieferanten_AbgelehnterKundeBekommtFehlerMitGrund()
        {
            TestDatenbank.FuegeEin("wlie", new { wlie_key_wlie = 42, wlie_gln = "4012345000009", wlie_kurz = "Muster", wlie_name1 = "Muster Sport GmbH" });

            var lieferanten = _Rufe("SucheLieferanten", "<suchparameter xmlns:a=\"http://schemas.datacontract.org/2004/07/GlobaleDefinitionen.WebService\"><a:LieferantenName>sport</a:LieferantenName></suchparameter>");
            // Customer number 101 is expected to fail the check. A SOAP fault arrives with an HTTP
            // error status, so WebClient throws WebException, and the envelope is still readable
            // from its Response.
            var fehler = Assert.Throws<WebException>(() => _Rufe("HoleBilder", "<kundenGln>" + TestDatenbank.Verschluessele("4000000000100") + "</kundenGln><kundenNr>" + TestDatenbank.Verschluessele("101") + "</kundenNr><eanliste/>"));

            // The d4p1 prefix is the one the serializer chooses, so this assertion depends on it.
            Assert.Contains("<d4p1:GLN>4012345000009</d4p1:GLN>", lieferanten);
            Assert.Contains("<faultstring xml:lang=\"\">Kunde Gln: 4000000000100 Nr: 101 nicht gefunden.</faultstring>", new StreamReader(fehler.Response.GetResponseStream()).ReadToEnd());
        }

        public void Dispose()
        {
            _Programm.Kill();
        }

        private string _Rufe(string operation, string parameter)
        {
            using (var client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"http://tempuri.org/IWebServiceDienst/" + operation + "\"";
                // The SOAPAction header has to match the contract's default tempuri.org action for
                // the operation, and the body element uses the same namespace.
                return client.UploadString(_Adresse, "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + operation + " xmlns=\"http://tempuri.org/\">" + parameter + "</" + operation + "></s:Body></s:Envelope>");
            }
        }
    }
}
