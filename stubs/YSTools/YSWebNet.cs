// Stand-in for the YSTools library (not served by any registry): YSWebNet.hasNet asks the
// network interfaces whether any network is up.
using System.Net.NetworkInformation;

namespace YSTools
{
    public class YSWebNet
    {
        public static bool hasNet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
