/*
 * Collects this device's MAC, IPv4 address and assembly version and posts them for provisioning
 * through RestCommunication at construction. The backend's answer is kept in papObject.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;

namespace FENVETOR._0
{
    class PAP
    {
        // PAPdto, das das Backend fuer dieses Geraet bereitstellt (null, wenn keines kam)
        public PAPdto papObject { get; set; }

        // Konstruktor
        public PAP(ConstantDefinition constant, RestCommunication restCommunication, Debug debug)
        {
            PAPdto papDto = new PAPdto();
            // Skips loopback and adapters without a hardware address, and prefers one that is up.
            // If none is left, mac and ipAddress stay unset.
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0)
                .OrderByDescending(n => n.OperationalStatus == OperationalStatus.Up).FirstOrDefault();
            if (nic != null)
            {
                // Bytes become uppercase hex pairs, e.g. 0x0A and 0xFF give 0A:FF.
                papDto.mac = string.Join(":", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                papDto.ipAddress = nic.GetIPProperties().UnicastAddresses
                    .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Select(a => a.Address.ToString()).FirstOrDefault();
            }
            papDto.version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // This is null when the request or the parsing failed.
            papObject = restCommunication.getPAPdto(constant.getProvisioningURI(), papDto, debug);
            debug.addMessage("Provisionierung fuer MAC " + papDto.mac + ", IP " + papDto.ipAddress + ", Version " + papDto.version, "INFO");
        }
    }
}
