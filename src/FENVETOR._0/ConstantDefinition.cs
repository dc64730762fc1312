/*
 * Holds the REST endpoint paths and the default catalog and OpenID addresses. The path getters
 * join a group prefix with a script name. For example, getKeepAliveURI returns
 * "/device/keepalive.php". They return no host part. The host comes separately from
 * getRestBasicURL, and an environment variable can override it there. The catalog and OpenID
 * defaults are instance fields rather than constants, so setKatalogDefaultUri can change the
 * catalog address on one instance while other instances keep their own.
 */
namespace FENVETOR._0 {
    class ConstantDefinition {
        public const string REST_BASIC_URL = "https://auth.library-portal.example/api";
        /// <summary>
        /// Each unindented prefix constant groups the more deeply indented script constants below
        /// it, and the getters concatenate them in that pairing.
        /// </summary>
        public const string REST_DEVICE_URI = "/device";
            public const string REST_DEVICE_PROVISIONING_URI = "/provisioning_j20240418.php";
            public const string REST_DEVICE_KEEPALIVE_URI = "/keepalive.php";
            public const string REST_DEVICE_SCHEDULE_URI = "/schedule.php";
            public const string REST_DEVICE_KIOSK_URI = "/kiosk.php";
            public const string REST_DEVICE_APP_URI = "/app.php";
        public const string REST_VOUCHER_URI = "/voucher";
            public const string REST_VOUCHER_CHECK_URI = "/success.php";
            public const string REST_VOUCHER_VOUCHERCODE_URI = "/vouchercode.php";
            public const string REST_VOUCHER_COUNT_URI = "/sessionupdate.php";
            public const string REST_VOUCHER_INCREASE_URI = "/increasesitzungsdauer.php";
        public const string REST_LOGGING_URI = "/logging";
            public const string REST_LOGGING_UPDATE_URI = "/update.php";
        /// <summary>
        /// Ends with the query key, so a client session value is meant to be appended directly;
        /// getOpenIdURI returns it unchanged.
        /// </summary>
        public const string OPENID_URL = "https://auth.library-portal.example/login/openidconnectcatalog/?clientsession=";

        /// <summary>
        /// Not const, which allows setKatalogDefaultUri to replace the catalog URL at runtime.
        /// </summary>
        public string NAME_KATALOG_DEFAULT = "Katalogverbund";
        public string URL_KATALOG_DEFAULT = "https://www.catalog-network.example";
        public string URL_OPENID_DEFAULT = "https://auth.library-portal.example";
        public ConstantDefinition() {
        }

        public string getRestBasicURL() {
            // ?? falls back only when the variable is unset; a set but empty variable is returned
            // as is.
            return System.Environment.GetEnvironmentVariable("FENVETOR_REST_BASIC_URL") ?? REST_BASIC_URL;
        }


        public string getProvisioningURI() {
            return REST_DEVICE_URI + REST_DEVICE_PROVISIONING_URI;
        }


        public string getKeepAliveURI() {
            return REST_DEVICE_URI + REST_DEVICE_KEEPALIVE_URI;
        }


        public string getScheduleURI() {
            return REST_DEVICE_URI + REST_DEVICE_SCHEDULE_URI;
        }

        public string getKioskURI() {
            return REST_DEVICE_URI + REST_DEVICE_KIOSK_URI;
        }

        public string getAppURI() {
            return REST_DEVICE_URI + REST_DEVICE_APP_URI;
        }

        public string getVoucherCheckURI() {
            return REST_VOUCHER_URI + REST_VOUCHER_CHECK_URI;
        }

        public string getVoucherCodeURI() {
            return REST_VOUCHER_URI + REST_VOUCHER_VOUCHERCODE_URI;
        }

        public string getVoucherCountURI() {
            return REST_VOUCHER_URI + REST_VOUCHER_COUNT_URI;
        }

        public string getVoucherIncreaseURI() {
            return REST_VOUCHER_URI + REST_VOUCHER_INCREASE_URI;
        }

        public string getLoggingUpdateURI() {
            return REST_LOGGING_URI + REST_LOGGING_UPDATE_URI;
        }


        public string getKatalogDefaultName() {
            return NAME_KATALOG_DEFAULT;
        }

        public string getKatalogDefaultURI() {
            return URL_KATALOG_DEFAULT;
        }

        public string getOpenIdDefaultURI() {
            return URL_OPENID_DEFAULT;
        }

        public string getOpenIdURI() {
            return OPENID_URL;
        }

        public void setKatalogDefaultUri(string katalogDefaultUri) {
            // No validation is done; null or any string is stored and later returned by
            // getKatalogDefaultURI.
            URL_KATALOG_DEFAULT = katalogDefaultUri;
        }
    }
}
