/*
 * Builds pack URIs for resources compiled into this assembly, caching the assembly's short name
 * the first time it is needed.
 */
using System;
using System.Reflection;

namespace PubSentinelUI
{
    static class Global
    {
        private static string assemblyShortName;

        private static string AssemblyShortName
        {
            get
            {
                // Lazy cache: the name is computed on first access and reused after that.
                if (assemblyShortName == null)
                {
                    // The assembly's display name has the form "Name, Version=..., Culture=...,
                    // PublicKeyToken=...", so the text before the first comma is the short name.
                    Assembly a = typeof(Global).Assembly;

                    // Pull out the short name.
                    assemblyShortName = a.ToString().Split(',')[0];
                }

                return assemblyShortName;
            }
        }

        public static Uri MakePackUri(string relativeFile)
        {
            string uriString = "pack://application:,,,/" + AssemblyShortName + ";component/" + relativeFile;
            return new Uri(uriString);
        }
    }
}
