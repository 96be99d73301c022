// Stand-in for iBATIS.NET DataAccess's DomDaoManagerBuilder: reads the default context's database of a dao.config file.
using System;
using System.IO;
using System.Xml;

namespace IBatisNet.DataAccess.Configuration
{
    public class DomDaoManagerBuilder
    {
        public void Configure(string resource)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, resource));
            // Only the first provider and dataSource are read here; iBATIS reads every context.
            XmlElement provider = (XmlElement)doc.GetElementsByTagName("provider")[0];
            XmlElement dataSource = (XmlElement)doc.GetElementsByTagName("dataSource")[0];
            DaoManager.Register(provider.GetAttribute("name"), dataSource.GetAttribute("connectionString"));
        }
    }
}
