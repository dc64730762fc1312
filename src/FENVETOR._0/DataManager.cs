/*
 * Turns a PAP's papObject into settings with defaults, and fetches kiosk and app button data over
 * REST when the mode asks for it. The constructor decides once whether a papObject with an id is
 * present. It then runs the REST fetches only for a mode containing KIOSK or APP. Most getters
 * return "" or 0 instead of null when data is absent, but the shutdown-day getters return null.
 * Mode-based getters derive menu visibility, the exit button label and a validated current mode
 * from the uppercased mode string, whose colon-separated segments are checked against a fixed list
 * of known modes.
 */
using System;
using System.Linq;


namespace FENVETOR._0
{
    class DataManager
    {
        private PAP pap;
        private RestCommunication restCommunication;
        private Debug debug;
        private KioskURLDto kioskUrls;
        private AppsDto appPaths;
        private ConstantDefinition constant;
        /// <summary>
        /// Set only by the constructor; the pap-backed getters test it first, so they never touch
        /// pap.papObject when no papObject with an id was supplied.
        /// </summary>
        private Boolean papObjectIsGiven = false;
        /// <summary>
        /// Colon-separated list that checkGivenMode splits and compares against the first dot-part
        /// of each mode segment; matching is exact and case-sensitive.
        /// </summary>
        private readonly string known_modi = "VOUCHER:OPENID:OPAC:DIFUSE:OPEN:LOCK:KIOSK:APP";

        /// <summary>
        /// constant, restCommunication and debug are stored only when a papObject with an id
        /// exists; otherwise they stay null, which is fine because only the init methods called
        /// from here use them.
        /// </summary>
        public DataManager(PAP pap, ConstantDefinition constant, RestCommunication restCommunication, Debug debug)
        {
            this.pap = pap;
            if (pap != null && pap.papObject != null && pap.papObject.id != null)
            {
                papObjectIsGiven = true;
                this.constant = constant;
                this.restCommunication = restCommunication;
                this.debug = debug;
                // Tests the raw mode, not getMode's uppercased form, and uses substring matching,
                // so only an uppercase "KIOSK" anywhere in the string triggers the fetch.
                if(pap.papObject.mode != null && pap.papObject.mode.Contains("KIOSK"))
                {
                    initKioskUrls();
                }
                // Substring match: any mode text containing the letters "APP" triggers the app
                // path fetch.
                if (pap.papObject.mode != null && pap.papObject.mode.Contains("APP"))
                {
                    initAppPaths();
                }

            }
        }
        private void initKioskUrls()
        {
            // int.Parse throws a FormatException for a non-numeric id, which would make the
            // constructor itself fail when the mode contains KIOSK.
            kioskUrls = restCommunication.getKioskUrlDto(constant.getKioskURI(), int.Parse(pap.papObject.id), debug);
            debug.addMessage("KioskURLDto: " + pap.papObject.id + " -> " + constant.getKioskURI(), "INFO");
            // A null DTO is only logged; the kiosk getters then fall back to empty strings.
            if(kioskUrls == null)
            {
                debug.addMessage("Es konnte kein DTO Objekt KioskURLDto erstellt werden.", "INFO");
            }
            else
            {
                debug.addMessage("Es konnte ein DTO Objekt KioskURLDto erstellt werden.", "INFO");
            }
        }
        private void initAppPaths()
        {
            // Same pattern as initKioskUrls: int.Parse of the id can throw, and the result may be
            // null.
            appPaths = restCommunication.getAppPathsDto(constant.getAppURI(), int.Parse(pap.papObject.id), debug);
            debug.addMessage("AppDto: " + pap.papObject.id + " -> " + constant.getAppURI(), "INFO");
            // A null DTO is only logged; the app getters then return empty strings.
            if (appPaths == null)
            {
                debug.addMessage("Es konnte kein DTO Objekt AppDto erstellt werden.", "INFO");
            }
            else
            {
                debug.addMessage("Es konnte ein DTO Objekt AppDto erstellt werden.", "INFO");
            }
        }
        public string getPapId()
        {
            // No null check on id is needed here because papObjectIsGiven already requires a
            // non-null id.
            return papObjectIsGiven ? pap.papObject.id : "";
        }
        public string getTag()
        {
            return (papObjectIsGiven && pap.papObject.tag != null) ? pap.papObject.tag :"";
        }
        public string getMac()
        {
            return (papObjectIsGiven && pap.papObject.mac != null) ? pap.papObject.mac : "";
        }
        public int getIdTenant()
        {
            // Value-type fields fall back to 0 when there is no papObject.
            return papObjectIsGiven ? pap.papObject.id_tenant : 0;
        }
        public string getMode()
        {
            // Uppercased here, so the menu-item checks and checkGivenMode compare against
            // uppercase tokens regardless of how the mode was stored.
            return (papObjectIsGiven && pap.papObject.mode != null) ? pap.papObject.mode.ToUpper() : "";
        }
        public string getState()
        {
            return (papObjectIsGiven && pap.papObject.state != null) ? pap.papObject.state : "";
        }
        public bool getDebug()
        {
            return papObjectIsGiven ? pap.papObject.debug : false;
        }
        public string getModeClose()
        {
            return (papObjectIsGiven && pap.papObject.modeclose != null) ? pap.papObject.modeclose : "";
        }
        public string getModeEnd()
        {
            // Uppercased so it lines up with the uppercase cases in getBeendenButtonWording.
            return (papObjectIsGiven && pap.papObject.modeend != null) ? pap.papObject.modeend.ToUpper() : "";
        }
        public string getInterfaceType()
        {
            return (papObjectIsGiven && pap.papObject.interfacetype != null) ? pap.papObject.interfacetype : "";
        }
        public string getLocationName()
        {
            return (papObjectIsGiven && pap.papObject.location_name != null) ? pap.papObject.location_name : "";
        }
        public int getIdLocation()
        {
            return papObjectIsGiven ? pap.papObject.id_location : 0;
        }
        public string getTenantName()
        {
            return (papObjectIsGiven && pap.papObject.tenant_name != null) ? pap.papObject.tenant_name : "";
        }
        public string getLogoUrl()
        {
            return (papObjectIsGiven && pap.papObject.logo_url != null) ? pap.papObject.logo_url : "";
        }
        public string getDefaultKatalogUrl()
        {
            return (papObjectIsGiven && pap.papObject.default_katalog_url != null) ? pap.papObject.default_katalog_url : "";
        }
        public int? getMaxUsageMillisecondsGroup()
        {
            // Returns 0 rather than null both without a papObject and when the field itself is
            // null, so callers of this int? never see null.
            return (papObjectIsGiven && pap.papObject.max_usage_milliseconds_group != null) ? pap.papObject.max_usage_milliseconds_group : 0;
        }
        public string getAgeRange()
        {
            return (papObjectIsGiven && pap.papObject.user_age != null) ? pap.papObject.user_age : "";
        }
        public int getAgeMin()
        {
            return papObjectIsGiven ? pap.papObject.user_age_min : 0;
        }
        public int getAgeMax()
        {
            // The default of 100 applies only without a papObject; with one, the stored value is
            // returned as is, even 0.
            return papObjectIsGiven ? pap.papObject.user_age_max : 100;
        }
        public string getTempDir()
        {
            return (papObjectIsGiven && pap.papObject.temp_dir != null) ? pap.papObject.temp_dir : "";
        }
        public int? getMaxUsageMillisecondsDevice()
        {
            return (papObjectIsGiven && pap.papObject.max_usage_milliseconds_device != null) ? pap.papObject.max_usage_milliseconds_device : 0;
        }
        public string getShutdownMonday()
        {
            // The shutdown-day getters return null, not "", when data is missing, so callers must
            // null-check them unlike the other string getters.
            return (papObjectIsGiven && pap.papObject.shutdown_monday != null) ? pap.papObject.shutdown_monday : null;
        }
        public string getShutdownTuesday()
        {
            return (papObjectIsGiven && pap.papObject.shutdown_tuesday != null) ? pap.papObject.shutdown_tuesday : null;
        }
        public string getShutdownWednesday()
        {
            return (papObjectIsGiven && pap.papObject.shutdown_wednesday != null) ? pap.papObject.shutdown_wednesday : null;
        }
        public string getShutdownThursday()
        {
            return (papObjectIsGiven && pap.papObject.shutdown_thursday != null) ? pap.papObject.shutdown_thursday : null;
        }
        public string getShutdownFriday()
        {
            return (papObjectIsGiven && pap.papObject.shutdown_friday != null) ? pap.papObject.shutdown_friday : null;
        }
        public string getShutdownSaturday()
        {
            return (papObjectIsGiven && pap.papObject.shutdown_saturday != null) ? pap.papObject.shutdown_saturday : null;
        }
        public string getShutdownSunday()
        {
            return (papObjectIsGiven && pap.papObject.shutdown_sunday != null) ? pap.papObject.shutdown_sunday : null;
        }
        public string getShutdownWarningIntervalMin()
        {
            return (papObjectIsGiven && pap.papObject.shutdown_warning_interval_min != null) ? pap.papObject.shutdown_warning_interval_min : "";
        }
        public string getShutdownWarningMessage()
        {
            return (papObjectIsGiven && pap.papObject.shutdown_warning_message != null) ? pap.papObject.shutdown_warning_message : "";
        }
        public string getPrinterScriptType()
        {
            return (papObjectIsGiven && pap.papObject.printer_script_type != null) ? pap.papObject.printer_script_type : "";
        }
        public string getPrinterScriptName()
        {
            return (papObjectIsGiven && pap.papObject.printer_script_name != null) ? pap.papObject.printer_script_name : "";
        }
        public string getPrinterScriptCode()
        {
            // The stored code is Base64 text decoded as UTF-8; malformed Base64 makes
            // Convert.FromBase64String throw here.
            return (papObjectIsGiven && pap.papObject.printer_script_code != null) ? decodeScriptFromBase64(pap.papObject.printer_script_code) : "";
        }
        public string getPrinterScriptUpdatedAt()
        {
            return (papObjectIsGiven && pap.papObject.printer_script_updatedAt != null) ? pap.papObject.printer_script_updatedAt : "";
        }
        public string getPrinterScriptFileName()
        {
            // Built from the three getters above, e.g. updatedAt "42", name "job", type "PS1"
            // gives "42-job.ps1"; with no data it yields "-.".
            return getPrinterScriptUpdatedAt() + "-" + getPrinterScriptName() + "." + getPrinterScriptType().ToLower();
        }
        public string getPrinterScriptMessagePre()
        {
            return (papObjectIsGiven && pap.papObject.printer_script_message_pre != null) ? pap.papObject.printer_script_message_pre : "";
        }
        public string getPrinterScriptMessagePost()
        {
            return (papObjectIsGiven && pap.papObject.printer_script_message_post != null) ? pap.papObject.printer_script_message_post : "";
        }
        public string getPrinterScriptMessageCommon()
        {
            return (papObjectIsGiven && pap.papObject.printer_script_message_common != null) ? pap.papObject.printer_script_message_common : "";
        }
        public string getPreUsageScriptType()
        {
            return (papObjectIsGiven && pap.papObject.pre_usage_script_type != null) ? pap.papObject.pre_usage_script_type : "";
        }
        public string getPreUsageScriptName()
        {
            return (papObjectIsGiven && pap.papObject.pre_usage_script_name != null) ? pap.papObject.pre_usage_script_name : "";
        }
        public string getPreUsageScriptCode()
        {
            // Decoded the same way as the printer script, with the same exception on malformed
            // Base64.
            return (papObjectIsGiven && pap.papObject.pre_usage_script_code != null) ? decodeScriptFromBase64(pap.papObject.pre_usage_script_code) : "";
        }
        public string getPreUsageScriptUpdatedAt()
        {
            return (papObjectIsGiven && pap.papObject.pre_usage_script_updatedAt != null) ? pap.papObject.pre_usage_script_updatedAt : "";
        }
        public string getPreUsageScriptFileName()
        {
            // Same naming scheme as getPrinterScriptFileName: updatedAt, dash, name, dot,
            // lowercased type.
            return getPreUsageScriptUpdatedAt() + "-" + getPreUsageScriptName() + "." + getPreUsageScriptType().ToLower();
        }
        public string getPreUsageScriptMessagePre()
        {
            return (papObjectIsGiven && pap.papObject.pre_usage_script_message_pre != null) ? pap.papObject.pre_usage_script_message_pre : "";
        }
        public string getPreUsageScriptMessagePost()
        {
            return (papObjectIsGiven && pap.papObject.pre_usage_script_message_post != null) ? pap.papObject.pre_usage_script_message_post : "";
        }
        public string getPreUsageScriptMessageCommon()
        {
            return (papObjectIsGiven && pap.papObject.pre_usage_script_message_common != null) ? pap.papObject.pre_usage_script_message_common : "";
        }
        
        public string getPostUsageScriptType()
        {
            return (papObjectIsGiven && pap.papObject.post_usage_script_type != null) ? pap.papObject.post_usage_script_type : "";
        }
        public string getPostUsageScriptName()
        {
            return (papObjectIsGiven && pap.papObject.post_usage_script_name != null) ? pap.papObject.post_usage_script_name : "";
        }
        public string getPostUsageScriptCode()
        {
            // Decoded the same way as the other scripts.
            return (papObjectIsGiven && pap.papObject.post_usage_script_code != null) ? decodeScriptFromBase64(pap.papObject.post_usage_script_code) : "";
        }
        public string getPostUsageScriptUpdatedAt()
        {
            return (papObjectIsGiven && pap.papObject.post_usage_script_updatedAt != null) ? pap.papObject.post_usage_script_updatedAt : "";
        }
        public string getPostUsageScriptFileName()
        {
            // Same naming scheme as the other script file names.
            return getPostUsageScriptUpdatedAt() + "-" + getPostUsageScriptName() + "." + getPostUsageScriptType().ToLower();
        }
        public string getPostUsageScriptMessagePre()
        {
            return (papObjectIsGiven && pap.papObject.post_usage_script_message_pre != null) ? pap.papObject.post_usage_script_message_pre : "";
        }
        public string getPostUsageScriptMessagePost()
        {
            return (papObjectIsGiven && pap.papObject.post_usage_script_message_post != null) ? pap.papObject.post_usage_script_message_post : "";
        }
        public string getPostUsageScriptMessageCommon()
        {
            return (papObjectIsGiven && pap.papObject.post_usage_script_message_common != null) ? pap.papObject.post_usage_script_message_common : "";
        }
        public string getForbiddenProcessList()
        {
            return (papObjectIsGiven && pap.papObject.forbidden_process_list != null) ? pap.papObject.forbidden_process_list : "";
        }
        public string getRemoteDebugLevel()
        {
            return (papObjectIsGiven && pap.papObject.remote_debug_level != null) ? pap.papObject.remote_debug_level : "";
        }
        public string getKioskButton1Name()
        {
            // Kiosk and app getters depend only on whether the DTO was fetched, not on
            // papObjectIsGiven; without a papObject the DTO is never fetched, so they return "".
            return (kioskUrls != null && kioskUrls.name1 != null) ? kioskUrls.name1 : "";
        }
        public string getKioskButton2Name()
        {
            return (kioskUrls != null && kioskUrls.name2 != null) ? kioskUrls.name2 : "";
        }
        public string getKioskButton3Name()
        {
            return (kioskUrls != null && kioskUrls.name3 != null) ? kioskUrls.name3 : "";
        }
        public string getKioskButton4Name()
        {
            return (kioskUrls != null && kioskUrls.name4 != null) ? kioskUrls.name4 : "";
        }
        public string getKioskButton5Name()
        {
            return (kioskUrls != null && kioskUrls.name5 != null) ? kioskUrls.name5 : "";
        }
        public string getKioskButton1Url()
        {
            return (kioskUrls != null && kioskUrls.url1 != null) ? kioskUrls.url1 : "";
        }
        public string getKioskButton2Url()
        {
            return (kioskUrls != null && kioskUrls.url2 != null) ? kioskUrls.url2 : "";
        }
        public string getKioskButton3Url()
        {
            return (kioskUrls != null && kioskUrls.url3 != null) ? kioskUrls.url3 : "";
        }
        public string getKioskButton4Url()
        {
            return (kioskUrls != null && kioskUrls.url4 != null) ? kioskUrls.url4 : "";
        }
        public string getKioskButton5Url()
        {
            return (kioskUrls != null && kioskUrls.url5 != null) ? kioskUrls.url5 : "";
        }
        public string getAppButton1Name()
        {
            // Filled only when the raw mode contained "APP" and the REST call returned an object.
            return (appPaths != null && appPaths.name1 != null) ? appPaths.name1 : "";
        }
        public string getAppButton2Name()
        {
            return (appPaths != null && appPaths.name2 != null) ? appPaths.name2 : "";
        }
        public string getAppButton3Name()
        {
            return (appPaths != null && appPaths.name3 != null) ? appPaths.name3 : "";
        }
        public string getAppButton4Name()
        {
            return (appPaths != null && appPaths.name4 != null) ? appPaths.name4 : "";
        }
        public string getAppButton5Name()
        {
            return (appPaths != null && appPaths.name5 != null) ? appPaths.name5 : "";
        }
        public string getApp1Path()
        {
            return (appPaths != null && appPaths.app1 != null) ? appPaths.app1 : "";
        }
        public string getApp2Path()
        {
            return (appPaths != null && appPaths.app2 != null) ? appPaths.app2 : "";
        }
        public string getApp3Path()
        {
            return (appPaths != null && appPaths.app3 != null) ? appPaths.app3 : "";
        }
        public string getApp4Path()
        {
            return (appPaths != null && appPaths.app4 != null) ? appPaths.app4 : "";
        }
        public string getApp5Path()
        {
            return (appPaths != null && appPaths.app5 != null) ? appPaths.app5 : "";
        }
        public bool getMenueItemAnmeldenAmPC()
        {
            // Substring tests on the uppercased mode; PASSWORD is not in known_modi, so a mode
            // with a PASSWORD segment shows this item while getCurrentMode reports LOCK.
            return getMode().Contains("OPENID") || getMode().Contains("VOUCHER") || getMode().Contains("DIFUSE") || getMode().Contains("PASSWORD");
        }
        public bool getMenueItemDrucken()
        {
            return false;
        }
        public bool getMenueItemKatalogRecherche()
        {
            // Substring test, so "OPAC" inside any segment, including a dotted one like "OPAC.X",
            // enables the item.
            return getMode().Contains("OPAC");
        }
        public bool getMenueItemKiosk()
        {
            return getMode().Contains("KIOSK");
        }
        public bool getMenueItemAnwendungen()
        {
            // Substring test, so any segment containing "APP" enables the item.
            return getMode().Contains("APP");
        }
        public bool getMenueItemSprache()
        {
            return false;
        }
        /// <summary>
        /// Mirrors the papObject debug flag, so the item is hidden when no papObject was given.
        /// </summary>
        public bool getMenueItemDebug()
        {
            return getDebug();
        }
        public bool getMenueItemBeenden()
        {
            return true;
        }

        public string getBeendenButtonWording()
        {
            // Matches the uppercased modeend; an empty or unknown value falls through to the same
            // label as EXIT.
            switch (getModeEnd())
            {
                case "EXIT":
                    return "beenden";
                case "SHUTDOWN":
                    return "herunterfahren";
                case "LOGOFF":
                    return "abmelden";
                case "REBOOT":
                    return "neustart";
            }
            return "beenden";
        }
        public int getKeepaliveInterval()
        {
            // The keepalive interval comes from the papObject only when one exists; even 0 is
            // returned unchanged.
            return papObjectIsGiven ? pap.papObject.keepalive_interval : 60000; // 1 min initial
        }
        public string getCurrentMode()
        {
            // Example: "OPAC:KIOSK" passes and is returned as is; "OPAC:FOO" fails and gives
            // "LOCK"; an empty mode splits to one empty segment, which is not known, so it also
            // gives "LOCK".
            return checkGivenMode(getMode()) ? getMode() : "LOCK";
        }
        public string getCurrentState()
        {
            // Derived only from whether a papObject with an id was supplied, not from the state
            // field returned by getState.
            return papObjectIsGiven ? "ONLINE" : "OFFLINE";
        }
        private Boolean checkGivenMode(string modi)
        {
            Boolean ret = true;
            // Each colon segment may carry a dotted suffix; only the part before the first dot is
            // checked, so "KIOSK.2" is accepted as KIOSK.
            string[] modes = modi.Split(':');
            foreach(string mode in modes)
            {
                string[] firstMode = mode.Split('.');
                // The first unknown segment ends the loop with false; all segments must be known
                // for true.
                if(!known_modi.Split(':').Contains(firstMode[0]))
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }
        public string decodeScriptFromBase64(string encodedString)
        {
            // Convert.FromBase64String throws a FormatException on invalid input and an
            // ArgumentNullException on null; callers in this class pass only non-null values.
            byte[] data = Convert.FromBase64String(encodedString);
            return System.Text.Encoding.UTF8.GetString(data);
        }
        public void setModeEnd(string modeend)
        {
            // Requires pap.papObject to be non-null and modeend to be non-null, since neither is
            // checked. The value is stored uppercased, so getModeEnd and getBeendenButtonWording
            // see the new value right away.
            pap.papObject.modeend = modeend.ToUpper();
        }
    }
}
