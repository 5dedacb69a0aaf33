/*
 * Lists each assembly loaded in the current thread's AppDomain as an Assemble record. It splits
 * the assembly's display name on commas, then splits each key=value part on '='. GetString turns
 * any missing piece into "Unknown", so an entry is still produced when a name lacks a field.
 */
using System;
using System.Reflection;
using System.Data;
using System.Collections;
using System.Threading;


namespace GalbeTo
{
    public class Assemblies
    {
        /// <summary>
        /// Fields are read by position in the comma-split display name; intData is the value side
        /// of a key=value pair.
        /// </summary>
        const int intName = 0, intVersion = 1, intCulture = 2, intPublicKey = 3;
        const int intData = 1;
        public Assemblies()
        {
        }

        public static ArrayList GetCurrentAssemblies()
        {
            string part;
            string[] parts,keyValue;
            Assemble instance;
            ArrayList arrAssembles = new ArrayList();

            AppDomain CurDom = Thread.GetDomain();
            Assembly[] CurAss = CurDom.GetAssemblies();

            foreach (Assembly current in CurAss)
            {
                instance = new Assemble();

                parts = (current.GetName().ToString()).Split(',');

                instance.Name = GetString(parts, intName);

                part = GetString(parts, intVersion);
                keyValue = (part).Split('=');
                instance.Version = GetString(keyValue, intData);

                part = GetString(parts, intCulture);
                keyValue = (part).Split('=');
                instance.Culture = GetString(keyValue, intData);

                part = GetString(parts, intPublicKey);
                keyValue = (part).Split('=');
                instance.PublicKey = GetString(keyValue, intData);

                arrAssembles.Add(instance);
            }
            return arrAssembles;
        }

        private static string GetString(string[] strSplit, int intLocation)
        {
            string stReturn;
            try
            {
                // GetValue throws past the end of the array, and any failure becomes "Unknown".
                // That value then splits on '=' into a single element, so the field also reads
                // "Unknown". Trim drops the space left after each comma.
                stReturn = (strSplit.GetValue(intLocation)).ToString();
            }
            catch
            {
                stReturn = "Unknown";
            }
            return stReturn.Trim();
        }
    }
}
