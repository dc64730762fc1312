/*
 * Holds an id and five numbered name and URL string pairs as separate properties, so callers reach
 * each pair by its number and unset slots stay null.
 */
using System;
namespace FENVETOR._0
{
    class KioskURLDto
    {
        public int id { get; set; }

        public String name1 { get; set; }

        public String url1 { get; set; }

        public String name2 { get; set; }

        public String url2 { get; set; }

        public String name3 { get; set; }

        public String url3 { get; set; }

        public String name4 { get; set; }

        public String url4 { get; set; }

        public String name5 { get; set; }

        public String url5 { get; set; }
    }
}
