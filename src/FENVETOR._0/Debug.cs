/*
 * Keeps a timestamped in-memory log and can also forward each message to the logging URI from
 * ConstantDefinition, through a RestCommunication built in the constructor. The setters supply the
 * MAC, tag and remote level sent with each entry. Until they are called, mac and tag read "n.n.",
 * and a null remote level keeps every message local.
 */
using System;
using System.Collections.Generic;

namespace FENVETOR._0
{
    public class Debug
    {
        private Controller controller;

        private RestCommunication restCommunication;

        private ConstantDefinition constant;
        private string remoteDebugLevel;

        private string macActive { get; set; }

        private List<String> messages = new List<String>();     //speichert alle aufgetretenen Fehler

        private string mac = "n.n.";
        private string tag = "n.n.";

        // Konstruktor
        public Debug()
        {
            constant = new ConstantDefinition();
            restCommunication = new RestCommunication(constant.getRestBasicURL());
        }

        // Setter
        public void setController(Controller controller)
        {
            this.controller = controller;
        }
        public void setMac(String mac)
        {
            this.mac = mac;
        }
        public void setRemoteDebugLevel(String remoteDebugLevel)
        {
            this.remoteDebugLevel = remoteDebugLevel;
        }
        public void setTag(String tag)
        {
            this.tag = tag;
        }

        //Ausgabe von Informationen
        public void addMessage(String msg, String debug_level)
        {
            // Every message is stored locally first, whatever its level, prefixed with local time
            // and ending in a newline.
            messages.Add(DateTime.Now.ToString() + ": " + msg + "\n");
            if (remoteDebugLevel != null)
            {
                // With remote level INFO only INFO messages are sent, and debug_level must then be
                // non-null. With DEBUG every message is sent, and any other level sends nothing.
                // The entry carries the remote level, not debug_level.
                if (remoteDebugLevel.Equals("INFO"))
                {
                    if (debug_level.Equals("INFO"))
                    {
                        restCommunication.setLoggingDto(constant.getLoggingUpdateURI(), msg, mac, tag, remoteDebugLevel);
                       
                    }

                }
                if (remoteDebugLevel.Equals("DEBUG"))
                {
                    restCommunication.setLoggingDto(constant.getLoggingUpdateURI(), msg, mac, tag, remoteDebugLevel);
                }
            }
                
        }


        //Getter

        public List<String> getMessages()
        {
            // Returns the live list itself, so callers see later additions and can change it.
            return messages;
        }

    }
}
