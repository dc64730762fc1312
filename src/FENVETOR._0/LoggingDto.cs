/*
 * Four strings that make up one log entry: text, MAC address, tag and level.
 */
using System;
namespace FENVETOR._0
{
    class LoggingDto
    {
        public String log_info { get; set; }
        public String mac_adresse { get; set; }
        public String tag { get; set; }
        public String debug_level { get; set; }
    }
}
