/*
 * Holds a Pemda signature: its init key, its name and its logo bytes. ReadObject deserializes a
 * SoftwareBit2 with BinaryFormatter from the file at path and copies all three fields into this
 * instance. SaveLog writes the logo bytes to a file, so it depends on ReadObject having run first.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Talteno.Valid49
{
    /// <summary>The signature file of one Pemda (log.sbt): its key, its name and its logo.</summary>
    [Serializable]
    public class SoftwareBit2
    {
        public const string INITKEYAKB = "SIPKD-AKRUAL-AKB";
        public const string INITKEYNSTR = "SIPKD-AKRUAL-NSTR";

        public string Initkey { get; set; }
        public string NamaPemda { get; set; }
        private byte[] logo;

        public void ReadObject(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                SoftwareBit2 signature = (SoftwareBit2)new BinaryFormatter().Deserialize(stream);
                Initkey = signature.Initkey;
                NamaPemda = signature.NamaPemda;
                logo = signature.logo;
            }
        }

        public void SaveLog(string path)
        {
            File.WriteAllBytes(path, logo);
        }
    }
}
