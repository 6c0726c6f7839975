// Stand-in for WPFLocalizeExtension.Engine.LocalizeDictionary (package not served): holds the UI culture
// and looks keys up in the resources of an assembly. Keys are "Assembly:Dictionary:Key" or a bare key
// (entry assembly, dictionary "Resources").
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace WPFLocalizeExtension.Engine
{
    public class LocalizeDictionary : INotifyPropertyChanged
    {
        private static readonly LocalizeDictionary _instance = new LocalizeDictionary();
        private readonly ConcurrentDictionary<string, ResourceManager> _resourceManagers = new ConcurrentDictionary<string, ResourceManager>();
        private CultureInfo _culture = CultureInfo.CurrentUICulture;

        public static LocalizeDictionary Instance
        {
            get { return _instance; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When true, setting <see cref="Culture"/> also sets the current thread's culture and UI culture.
        /// </summary>
        public bool SetCurrentThreadCulture { get; set; }

        /// <summary>
        /// The culture of every lookup; bound localized texts refresh when it changes.
        /// </summary>
        public CultureInfo Culture
        {
            get { return _culture; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                _culture = value;
                if (SetCurrentThreadCulture)
                {
                    Thread.CurrentThread.CurrentCulture = value;
                    Thread.CurrentThread.CurrentUICulture = value;
                }
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Culture)));
            }
        }

        /// <summary>
        /// The resource object of the key in the given culture (with the usual fallback to the neutral
        /// resources), or null when the assembly, dictionary or key does not exist.
        /// </summary>
        public object GetLocalizedObject(string key, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            string assemblyName;
            string dictionary = "Resources";
            string[] parts = key.Split(':');
            if (parts.Length == 3)
            {
                assemblyName = parts[0];
                dictionary = parts[1];
                key = parts[2];
            }
            else if (parts.Length == 1)
                assemblyName = Assembly.GetEntryAssembly()?.GetName().Name;
            else
                return null;

            ResourceManager resourceManager = getResourceManager(assemblyName, dictionary);
            return resourceManager?.GetObject(key, culture ?? _culture);
        }

        private ResourceManager getResourceManager(string assemblyName, string dictionary)
        {
            if (string.IsNullOrEmpty(assemblyName))
                return null;

            string id = assemblyName + ":" + dictionary;
            if (_resourceManagers.TryGetValue(id, out ResourceManager found))
                return found;

            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == assemblyName);
            try
            {
                assembly ??= Assembly.Load(new AssemblyName(assemblyName));
            }
            catch (System.IO.IOException)
            {
                return null;
            }

            // The manifest resource of a .resx is "<namespace>.<Dictionary>.resources".
            string suffix = "." + dictionary + ".resources";
            string resourceName = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(suffix, StringComparison.Ordinal));
            if (resourceName == null)
                return null;

            return _resourceManagers.GetOrAdd(id, new ResourceManager(resourceName.Substring(0, resourceName.Length - ".resources".Length), assembly));
        }
    }
}
