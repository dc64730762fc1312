/*
 * Loads thesauros.xml from the startup folder once at construction. getValue matches key elements
 * under the ClientLanguages root by their name attribute and reads the child element named by
 * languageCode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
namespace FENVETOR._0
{
    class Dictionary
    {
        XDocument doc = null;
        string value = null;

        // Konstruktor
        public Dictionary()
        {
            var filePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "thesauros.xml");
            doc = XDocument.Load(filePath);
        }

        //Schlüsselwortliste
        public String getValue (string key, string languageCode)
        {
            var keys = doc.Elements("ClientLanguages").Elements("key")
                .Where(k => k.Attribute("name").Value.Equals(key));

            // The last match wins. With no match, the result of the previous call is returned
            // again, or null on the first call.
            foreach (var keyElement in keys)
            {
                // Übersetzung wird dynamisch den unter languageCode angegebenen Werten entnommen.
               this.value = keyElement.Element(languageCode).Value;
            }
            return value;

        }
    }
}
