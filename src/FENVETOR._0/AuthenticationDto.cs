using System;
namespace FENVETOR._0
{
    /// <summary>
    /// Dto-object, wird genutzt um die Restzeit aus dem Backend abzufragen
    /// /api/info/token/{bearerToken}
    /// </summary>
    public class AuthenticationDto
    {
        /// <summary>
        /// ID aus dem backend
        /// </summary>
        public int idvoucher { get; set; }

        /// <summary>
        /// eine laufende Zahl (random string)	
        /// </summary>
        public string vouchercode { get; set; }

        /// <summary>
        /// der eindeutige Key vom OIDC-Provider zum login des Benutzers
        /// </summary>
        public string sub { get; set; }

        //Mögliche max. Altersangabe des Benutzers. Wenn Wert vorhanden, wird der Benutzer nicht mehr zur EIngabe aufgefordert
        public int? user_age { get; set; }

        /// <summary>
        /// info schluß oder hinwarbedarf	
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// JWT SessionToken
        /// </summary>
        public string oidcsession { get; set; }

        /// <summary>
        /// in Milisekunden, ist die maximale Zeitangabe zur Nutzung des Geräts
        /// </summary>
        public int dauerlimit { get; set; }

        /// <summary>
        /// wenn kein Beginn angegeben, ist die aktivierung gültigbeginn
        /// </summary>
        public string gueltigbeginn { get; set; }

        /// <summary>
        /// wenn ende nicht angegeben, ist der 31.12. des folgenden jahres das ende der Gültigkeit
        /// </summary>
        public string gueltigende { get; set; }

        /// <summary>
        /// Aktivierungsdatum, ist entweder der bei der Aktivierung übergebene aktuelle server timestamp, oder falls: einer der weiteren relevanten Timestamps, also des Beginns der Gültigkeit des Vouchers gültigbeginn, bei der Online Aktivierung mit Nutzerkonto das der Aktivierung folgende Datum 02:00:00 oder bei verschiebungen, der letztzeitpunkt (viewyear-datum 23:59:59)
        /// </summary>
        public string aktivierung { get; set; }
        /// <summary>
        /// bisher verstrichene Zeit in Millisekunden, wurde beim Login bereits eine Zeit benutzt, wird diese gespeichert
        /// </summary>
        public int sitzungsdauer { get; set; }

        /// <summary>
        /// das letzte Update der Sitzungsdauer
        /// </summary>
        public string letztesupdate { get; set; }

        /// <summary>
        /// letzter Zugriff, bei den bisher besuchten katalog-Seiten und Timeout feststellungen
        /// </summary>
        public string letzterzugriff { get; set; }

        /// <summary>
        /// Kunden ID aus dem backend
        /// </summary>
        public string id_tenant { get; set; }


        /// <summary>
        /// Remaining time in milliseconds. It turns negative once sitzungsdauer exceeds dauerlimit,
        /// e.g. 3600000 - 1200000 = 2400000, but 3600000 - 3700000 = -100000.
        /// </summary>
        public int getRestzeitInMilliseconds()
        {
            return dauerlimit - sitzungsdauer;
        }
        public int getRestzeitInSeconds()
        {
            // The cast truncates toward zero, so 2400500 ms gives 2400 s and -1500 ms gives -1 s.
            return (int)TimeSpan.FromMilliseconds(getRestzeitInMilliseconds()).TotalSeconds;
        }

    }

}
