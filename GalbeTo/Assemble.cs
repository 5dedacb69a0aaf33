/*
 * Holds four strings (name, version, culture and public key), each behind a read-write property
 * with no checks, so any value, null included, is stored and returned unchanged.
 */
using System;

namespace GalbeTo
{
    public class Assemble
    {
        /// <summary>
        /// All four backing fields stay null until their properties are set.
        /// </summary>
        string name;
        string version;
        string culture;
        string publicKey;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public string Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        public string PublicKey
        {
            get { return publicKey; }
            set { publicKey = value; }
        }
    }

}
