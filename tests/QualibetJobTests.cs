/*
 * Starts a Python script that serves the registration API on a local port with fixed keys and
 * company 4711. It then waits until the port accepts connections and stores options for customer
 * 100 that hold the script's URL and its encrypted keys. The test calls the service, which has to
 * read those options to reach the script. xUnit builds a new instance for each test, and Dispose
 * kills the process afterwards, so every test gets a freshly started script.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using GlobaleDefinitionen.WebService;
using Implementationen.WebService.Host;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// User registration against the Qualibet stand-in, started here with its keys and company
    /// 4711; the options of customer 100 point at it.
    /// </summary>
    public class QualibetJobTests : IDisposable
    {
        private const int _Port = 8744;
        private readonly Process _Qualibet;

        public QualibetJobTests()
        {
            var stub = Path.Combine(_Projektordner(), "stubs", "Qualibet", "qualibet.py");
            _Qualibet = Process.Start(new ProcessStartInfo("python3", $"{stub} --port {_Port} --access-key zugang --secret-key geheim --firma 4711") { UseShellExecute = false, RedirectStandardError = true });
            // The empty handler together with BeginErrorReadLine keeps draining the redirected
            // error stream, so a full pipe cannot block the script.
            _Qualibet.ErrorDataReceived += (s, e) => { };
            _Qualibet.BeginErrorReadLine();
            // Without this wait the first call could race the script's start; after 50 failed
            // tries, about five seconds, the constructor carries on anyway.
            _WarteAufPort();
            TestDatenbank.Leere("wopt");
            // Option 10 carries the base URL, and options 20 and 21 carry the access and secret
            // key passed to the script, encrypted with TestDatenbank.Verschluessele.
            TestDatenbank.FuegeEin("wopt", new { wopt_nummer = 10, wopt_user = "100", wopt_wert = $"http://127.0.0.1:{_Port}/" });
            TestDatenbank.FuegeEin("wopt", new { wopt_nummer = 20, wopt_user = "100", wopt_wert = TestDatenbank.Verschluessele("zugang") });
            TestDatenbank.FuegeEin("wopt", new { wopt_nummer = 21, wopt_user = "100", wopt_wert = TestDatenbank.Verschluessele("geheim") });
        }

        [Fact]
        public void BenutzerAnlegen_VergebenerNameUndUnbekannteFirmaScheitern()
        {
            var dienst = new WebServiceDienst();

            // The second anna is already taken by the first, so only that entry fails; the padded
            // number " 100 " must still find the options stored for user "100".
            var status = dienst.LegeBenutzerFuerQualibetAn(_Parameter("4711", "anna", "ben", "anna"));

            Assert.Equal(new[] { "dom\\anna:True", "dom\\ben:True", "dom\\anna:False" }, status.Select(x => x.Domainlogin + ":" + x.Status));
            Assert.Empty(dienst.LegeBenutzerFuerQualibetAn(_Parameter("4712", "carl")));
        }

        public void Dispose()
        {
            _Qualibet.Kill();
        }

        private static QualibetBenutzerAnlageParameter _Parameter(string mitgliedsnummer, params string[] namen)
        {
            return new QualibetBenutzerAnlageParameter
            {
                KundenNr = " 100 ",
                KundenMitg = mitgliedsnummer,
                Benutzer = namen.Select(x => new QualibetBenutzerAnlage { Domainlogin = "dom\\" + x, Username = x, Passwort = TestDatenbank.Verschluessele("Geheim\"1"), Email = x + "@example.org", Aktiv = true }).ToList()
            };
        }

        private static string _Projektordner()
        {
            var ordner = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(ordner, "stubs")))
            {
                ordner = Path.GetDirectoryName(ordner.TrimEnd(Path.DirectorySeparatorChar));
            }
            return ordner;
        }

        private static void _WarteAufPort()
        {
            for (var versuch = 0; versuch < 50; versuch++)
            {
                try
                {
                    new TcpClient("127.0.0.1", _Port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }
    }
}
