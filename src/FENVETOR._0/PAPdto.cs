/*
 * Carries one device's configuration as a flat, mutable set of properties that Newtonsoft.Json
 * binds by name. It covers identity and network data, location and tenant, keep-alive mode, usage
 * limits, weekday shutdown times, three script groups and tenant-wide settings. Only location_name
 * has an explicit JsonProperty, and it names the same key as the property. No property validates
 * or converts its value, so every check and parse is left to the code that reads the object.
 */
using System;
using Newtonsoft.Json;

namespace FENVETOR._0
{
    class PAPdto
    {
        // Dto zur Übernahme der Parameter aus der DB des Ressourcenmanagements
        public String mac { get; set; }
        public String version { get; set; }
        public String ipAddress { get; set; }
        /// <summary>
        /// A plain Boolean, so an absent value reads as false.
        /// </summary>
        public Boolean debug { get; set; }

        // Device
        public String id { get; set; }
        public String tag { get; set; }

        // Location
        [JsonProperty("location_name")]
        public String location_name { get; set;  }
        /// <summary>
        /// Plain ints such as this one read 0 when unset, so 0 can't be told apart from a real
        /// zero. The nullable usage limits below avoid this and stay null when missing.
        /// </summary>
        public int id_location { get; set; }

        // Tenant
        public String tenant_name { get; set; } 
        /// <summary>
        /// An int here, while AuthenticationDto holds id_tenant as a string, so comparing the two
        /// needs a conversion.
        /// </summary>
        public int id_tenant { get; set; } 

        // In Keepalive
        public String mode { get; set; }
        /// <summary>
        /// Mode, state and close or end values are free strings, and nothing here restricts them to
        /// a set of values.
        /// </summary>
        public String state { get; set; }
        public String modeclose { get; set; }
        public String modeend { get; set; }
        public String interfacetype { get; set; }

        // In Token
        public String logo_url { get; set; }      // default_katalog_url aus Table LoginURLs
        public String default_katalog_url { get; set; }     // Aktuell nicht verwendet, Parameter boolean_is_default aus LoginURLs suchen

        // DEVICE_MAX_USAGE_HOURS
        public int? max_usage_milliseconds_device { get; set; }

        // GROUP_MAX_USAGE_HOURS
        public int? max_usage_milliseconds_group { get; set; }

        // DEVICE_SHUTDOWN_HOURS
        public String shutdown_monday { get; set; }
        /// <summary>
        /// Each weekday has its own shutdown string, with no format enforced here. A day that is
        /// never set stays null.
        /// </summary>
        public String shutdown_tuesday { get; set; }
        public String shutdown_wednesday { get; set; }
        public String shutdown_thursday { get; set; }
        public String shutdown_friday { get; set; }
        public String shutdown_saturday { get; set; }
        public String shutdown_sunday { get; set; }
        /// <summary>
        /// The warning interval is a string despite its minute suffix, so it must be parsed before
        /// use in arithmetic.
        /// </summary>
        public String shutdown_warning_interval_min { get; set; }
        public String shutdown_warning_message { get; set; }

        // DEVICE_PRINTER_SCRIPT 
        public String printer_script_type { get; set; }
        /// <summary>
        /// The printer script group uses seven strings: type, name, code, an update value and three
        /// messages for before, after and in general.
        /// </summary>
        public String printer_script_name { get; set; }
        public String printer_script_code { get; set; }
        public String printer_script_updatedAt { get; set; }
        public String printer_script_message_pre { get; set; }
        public String printer_script_message_post { get; set; }
        public String printer_script_message_common { get; set; }

        // DEVICE_PRE_USAGE_SCRIPT  
        public String pre_usage_script_type { get; set; }
        /// <summary>
        /// Same seven-field layout as the printer group, for the script before usage.
        /// </summary>
        public String pre_usage_script_name { get; set; }
        public String pre_usage_script_code { get; set; }
        public String pre_usage_script_updatedAt { get; set; }
        public String pre_usage_script_message_pre { get; set; }
        public String pre_usage_script_message_post { get; set; }
        public String pre_usage_script_message_common { get; set; }

        // DEVICE_POST_USAGE_SCRIPT  
        public String post_usage_script_type { get; set; }
        /// <summary>
        /// Same seven-field layout again, for the script after usage.
        /// </summary>
        public String post_usage_script_name { get; set; }
        public String post_usage_script_code { get; set; }
        public String post_usage_script_updatedAt { get; set; }
        public String post_usage_script_message_pre { get; set; }
        public String post_usage_script_message_post { get; set; }
        public String post_usage_script_message_common { get; set; }

        //TENANT_FOBIDEN_PROCESS_LIST
        public String forbidden_process_list { get; set; }
     
        // TENANT_REMOTE_DEBUG_LEVEL
        public String remote_debug_level { get; set; }
       
        // TENANT_KEEPALIVE_INTERVAL
        public int keepalive_interval { get; set; }
        
        // USER_AGE_DEFAULT
        public String user_age { get; set; }
       
        // USER_AGE_MAX
        public int user_age_min { get; set; }
        /// <summary>
        /// The age bounds are plain ints that read 0 when unset, while the default age above is a
        /// string.
        /// </summary>
        public int user_age_max { get; set; }

        // TENANT_TEMP_DIR (Abhängig vom Betriebssystem)
        public String temp_dir { get; set; }

    }
}
