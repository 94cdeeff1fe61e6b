// Stand-in for the native trade API (GarviRel COM library), played in-process: proxy settings of a
// session. The in-process engine stores them and reaches its servers directly.
namespace GarviRel
{
    public class MiProxyAttribute
    {
        public int ProxyMode { get; set; }
        public string ProxyIp { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyName { get; set; }
        public string ProxyPwd { get; set; }
    }

    public class MiProxyAttributeClass : MiProxyAttribute
    {
    }
}
