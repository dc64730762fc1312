/*
 * Writes script text into a file named "<datum>-<dateiname>" inside the directory verzeichnis.
 * Before writing, it deletes every file already in that directory. All four setters should be
 * called before handleScriptFile, since unset fields are null.
 */
using System.IO;

namespace FENVETOR._0
{
    class CreateScriptFile
    {
        private string datum;
        private string verzeichnis;
        private string dateiname;
        private string scriptCode;

        public CreateScriptFile()
        {
        }

        public void setUpdateDatum(string datum)
        {
            this.datum = datum;
        }

        public void setVerzeichnis(string verzeichnis)
        {
            this.verzeichnis = verzeichnis;
        }

        public void setDateiname(string dateiname)
        {
            this.dateiname = dateiname;
        }

        public void setScriptCode(string scriptCode)
        {
            this.scriptCode = scriptCode;
        }

        public string getScriptFileName()
        {
            // Example: datum "X" and dateiname "run.ps1" give "X-run.ps1", the same name
            // handleScriptFile writes.
            return this.datum + "-" + this.dateiname;
        }

        public void handleScriptFile()
        {
            // Deletion must come first, or the freshly written file would be removed with the
            // rest.
            this.deleteOldScript();
            File.WriteAllText(Path.Combine(this.verzeichnis, this.datum + "-" + this.dateiname), this.scriptCode);
        }

        public void deleteOldScript()
        {
            // Throws if the directory does not exist; only top-level files are deleted,
            // subdirectories stay.
            DirectoryInfo di = new DirectoryInfo(this.verzeichnis);
            foreach (FileInfo file in di.GetFiles())
            {
                file.Delete();
            }
        }
    }
}
