// Stand-in for Ext.NET's LoadConfig: the address a Panel loads.
namespace Ext.Net
{
    public class LoadConfig
    {
        public string Url { get; set; }
    }
}
