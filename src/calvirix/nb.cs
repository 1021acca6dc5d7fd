using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace calvirix
{
    /// <summary>
    /// The runtime licence context that a component installs while it validates itself in a web
    /// host, where the default context has no entry assembly to read saved keys from. Keys saved
    /// in it are kept per type and read back by the licence providers.
    /// </summary>
    internal class nb : LicenseContext
    {
        private readonly Hashtable keys = new Hashtable();

        public nb()
        {
        }

        public override string GetSavedLicenseKey(Type type, Assembly resourceAssembly)
        {
            lock (keys)
            {
                return (string)keys[type.AssemblyQualifiedName];
            }
        }

        public override void SetSavedLicenseKey(Type type, string key)
        {
            lock (keys)
            {
                keys[type.AssemblyQualifiedName] = key;
            }
        }
    }
}
