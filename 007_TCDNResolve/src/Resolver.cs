/*
 * Loads any assembly the runtime fails to find from "<base path><simple name>.dll", by adding a
 * handler to the current domain's assembly-resolve event.
 */
using System;
using System.IO;
using System.Reflection;

namespace TCDNResolve
{
    public class Resolver
    {
        private static string m_sBasePath;

        public static int SetResolver(string sBasePath)
        {
            // The path is joined to the name without a separator, so it must end with one.
            m_sBasePath = sBasePath;
            AppDomain.CurrentDomain.AssemblyResolve +=  new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            return 0;
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string fullName = args.Name;
            int commaIndex = fullName.IndexOf(',');
            if (commaIndex >= 0)
            {
                fullName = fullName.Substring(0, commaIndex);
            }
            string sFilename = m_sBasePath + fullName + ".dll";
            if (File.Exists(sFilename))
            {
                return Assembly.LoadFrom(sFilename);
            }

            // Returning null leaves the load unresolved.
            return null;
        }
    }
}
