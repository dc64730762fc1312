/*
 * Builds the program's objects at startup in a fixed order. Provisioning through PAP runs before
 * DataManager reads the device settings. Debug then gets the MAC, tag and remote level from those
 * settings. The catalog URL and the device scripts are settled before KioskForm is built from the
 * same shared objects, which getKioskForm and getDebug hand out.
 */
using System.IO;

namespace FENVETOR._0
{
    public class Controller
    {
        private Debug debug;
        private ConstantDefinition constant;
        private RestCommunication restCommunication;
        private PAP pap;
        private DataManager dataManager;
        private KioskForm kioskForm;

        // Konstruktor: startet das Programm
        public Controller()
        {
            debug = new Debug();
            debug.setController(this);
            constant = new ConstantDefinition();
            restCommunication = new RestCommunication(constant.getRestBasicURL());
            pap = new PAP(constant, restCommunication, debug);
            dataManager = new DataManager(pap, constant, restCommunication, debug);
            debug.setMac(dataManager.getMac());
            debug.setTag(dataManager.getTag());
            debug.setRemoteDebugLevel(dataManager.getRemoteDebugLevel());
            debug.addMessage("Anzahl Monitore: " + new CheckMonitor().GetTotalMonitors(), "INFO");
            // An empty catalog URL from the device keeps the value ConstantDefinition already
            // holds. This must run before KioskForm, which reads the catalog URI for its start
            // page and its catalog button.
            if (dataManager.getDefaultKatalogUrl() != "")
            {
                constant.setKatalogDefaultUri(dataManager.getDefaultKatalogUrl());
            }
            // Without a temp dir no script is written, because each script folder is built under
            // it.
            if (dataManager.getTempDir() != "")
            {
                storeScript("printer", dataManager.getPrinterScriptCode(), dataManager.getPrinterScriptUpdatedAt(), dataManager.getPrinterScriptName(), dataManager.getPrinterScriptType(), dataManager.getPrinterScriptFileName());
                storeScript("pre_usage", dataManager.getPreUsageScriptCode(), dataManager.getPreUsageScriptUpdatedAt(), dataManager.getPreUsageScriptName(), dataManager.getPreUsageScriptType(), dataManager.getPreUsageScriptFileName());
                storeScript("post_usage", dataManager.getPostUsageScriptCode(), dataManager.getPostUsageScriptUpdatedAt(), dataManager.getPostUsageScriptName(), dataManager.getPostUsageScriptType(), dataManager.getPostUsageScriptFileName());
            }
            kioskForm = new KioskForm(debug, constant, dataManager, new Dictionary());
        }

        // Speichert ein Script des Geraets in seinem Verzeichnis unter temp_dir, wenn es dort noch nicht steht
        private void storeScript(string ordner, string scriptCode, string updatedAt, string name, string type, string fileName)
        {
            // An empty script code returns before any folder is created.
            if (scriptCode == "")
            {
                return;
            }
            string verzeichnis = Path.Combine(dataManager.getTempDir(), ordner);
            // CreateDirectory does nothing when the folder already exists, so repeated starts
            // reuse it.
            Directory.CreateDirectory(verzeichnis);
            // Only the presence of fileName decides whether anything is written. CreateScriptFile
            // writes the file under name plus the lowercased type, e.g. name x and type SH give
            // x.sh.
            if (!File.Exists(Path.Combine(verzeichnis, fileName)))
            {
                CreateScriptFile createScriptFile = new CreateScriptFile();
                createScriptFile.setUpdateDatum(updatedAt);
                createScriptFile.setVerzeichnis(verzeichnis);
                createScriptFile.setDateiname(name + "." + type.ToLower());
                createScriptFile.setScriptCode(scriptCode);
                createScriptFile.handleScriptFile();
                debug.addMessage("Script gespeichert: " + createScriptFile.getScriptFileName(), "DEBUG");
            }
        }

        // Getter
        internal Debug getDebug()
        {
            return debug;
        }
        internal KioskForm getKioskForm()
        {
            return kioskForm;
        }
    }
}
