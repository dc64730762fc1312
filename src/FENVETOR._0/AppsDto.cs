/*
 * Holds an id and five numbered name and app string pairs as separate properties rather than a
 * list, so each slot is read by its number and unset slots stay null.
 */
using System;
namespace FENVETOR._0
{
    class AppsDto
    {

        public int id { get; set; }

        public String name1 { get; set; }

        public String app1 { get; set; }

        public String name2 { get; set; }

        public String app2 { get; set; }

        public String name3 { get; set; }

        public String app3 { get; set; }

        public String name4 { get; set; }

        public String app4 { get; set; }

        public String name5 { get; set; }

        public String app5 { get; set; }
    }
}
