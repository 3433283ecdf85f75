/*
 * Loads assemblies the runtime cannot find from a same-named .dll beside the executing assembly,
 * once AddResolver hooks the handler to the current AppDomain.
 */
using System.Reflection;

namespace c
{
    class LocalAssemblyReslover
    {
        static Assembly Myhandler(object sender, System.ResolveEventArgs e)
        {
            string path= System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            int commaIndex = e.Name.IndexOf(",");
            var name = commaIndex < 0 ? e.Name : e.Name.Substring(0, commaIndex);
            string dllpath = System.IO.Path.Combine(path,$"{name}.dll");
            if (!System.IO.File.Exists(dllpath))
            {
                
                // Returning null lets the runtime report the load failure as usual.
                return null;
            }
            return Assembly.LoadFile(dllpath);
        }

        public static void AddResolver()
        {
            System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(Myhandler);
        }
    }
}
