/*
 * Holds one keep-alive record: an integer id, and strings for interrupts, a script's type, name
 * and code, update and last-seen values, mode end and state.
 */
using System;
namespace FENVETOR._0
{
    class KeepAliveDto
    {
        public int id { get; set; }
        public String interrupt_client { get; set; }
        public String interrupt_screen { get; set; }
        public String script_type { get; set; }
        public String script_name { get; set; }
        public String script_code { get; set; }
        public String updatedAt { get; set; }
        public String modeend { get; set; }
        public String state { get; set; }
        public String last_seen { get; set; }
    }
}
