using System.CodeDom.Compiler;
using System.Configuration;

namespace Selmetra.PQSetup.Properties
{
  [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.2.0.0")]
  internal sealed class Settings : ApplicationSettingsBase
  {
    private static Settings defaultInstance = (Settings)Synchronized(new Settings());

    public Settings()
    {
    }

    public static Settings Default
    {
      get { return defaultInstance; }
    }
  }
}
