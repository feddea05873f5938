/*
 * Stores the suite's settings under the current user's registry hive: string name/value pairs in
 * one key opened at construction, and the graph setup in a Graphing subkey. WriteGraphConf deletes
 * and rebuilds that subtree with one subkey per axis under XAxis and YAxis, and ReadGraphConf
 * parses it back into a GraphConfiguration. Values are written as text so each reads back by
 * parsing: enum names through Enum.Parse, numbers through double.Parse and int.Parse, and booleans
 * by a case-insensitive comparison with "true". Dispose closes the key opened in the constructor.
 */
using Microsoft.Win32;
using Hyperion.UI.Graphing;

namespace Hyperion.myRegistry
{
  /// <summary>
  /// Summary description for Settings.
  /// </summary>
  internal class Settings
  {
    /// <summary>
    /// The key used by SetValue and GetValue, opened once and held until Dispose.
    /// </summary>
    private Microsoft.Win32.RegistryKey _regKey;

    /// <summary>
    /// Opens or creates the registry key "Software\Hyperion\Suite"
    /// </summary>
    public Settings()
    {
      //HKEY_CURRENT_USER
      _regKey = Microsoft.Win32.Registry.CurrentUser;
      //HKEY_CURRENT_USER\Software
      _regKey = _regKey.CreateSubKey(@"Software\Hyperion\Suite");
      //HKEY_CURRENT_USER\Software\Hyperion\Suite
      if(_regKey == null)
      {//Try once more - maybe this was the first run
        //HKEY_CURRENT_USER
        _regKey = Microsoft.Win32.Registry.CurrentUser;
        //HKEY_CURRENT_USER\Software
        _regKey = _regKey.CreateSubKey(@"Software\Hyperion\Suite");
        //HKEY_CURRENT_USER\Software\Hyperion\Suite
      }
    }

    /// <summary>
    /// Expects the layout WriteGraphConf leaves behind: the Graphing key, both axis keys and every
    /// value must exist, because each result is dereferenced without a null check and a missing one
    /// throws.
    /// </summary>
    public GraphConfiguration ReadGraphConf()
    {
      Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
      Microsoft.Win32.RegistryKey subKey, yAxisKey, xAxisKey;
      GraphConfiguration newConf = new GraphConfiguration();

      key = key.OpenSubKey(@"Software\Hyperion\Suite\Graphing");

      newConf.ShowMinMaxAvg.Value = key.GetValue("ShowMinMaxAvg").ToString();

      xAxisKey = key.OpenSubKey("XAxis");
      // Each subkey name becomes the axis Name.
      foreach (string name in xAxisKey.GetSubKeyNames())
      {
        GraphAxisConf newGraphAxisConf = new GraphAxisConf();
        subKey = xAxisKey.OpenSubKey(name);
        newGraphAxisConf.Name = name;
        newGraphAxisConf.ValueGroup = (ValueGroup)System.Enum.Parse(typeof(ValueGroup), subKey.GetValue("ValueGroup").ToString());
        newGraphAxisConf.ScaleMax = double.Parse(subKey.GetValue("ScaleMax").ToString());
        newGraphAxisConf.ScaleMin = double.Parse(subKey.GetValue("ScaleMin").ToString());
        // Color round-trips through its ARGB integer: opaque red is stored as -65536, and FromArgb
        // restores it.
        newGraphAxisConf.Color = System.Drawing.Color.FromArgb(int.Parse(subKey.GetValue("Color").ToString()));
        newGraphAxisConf.Symbol = (ZedGraph.SymbolType)System.Enum.Parse(typeof(ZedGraph.SymbolType), subKey.GetValue("Symbol").ToString());
        newGraphAxisConf.AutoScale = (string.Compare(subKey.GetValue("AutoScale").ToString(), "true", true) == 0 ? true : false);
        newConf.XAxes.Add(newGraphAxisConf);
        subKey.Close();
      }
      xAxisKey.Close();

      yAxisKey = key.OpenSubKey("YAxis");
      // Sorted by name (yAxis0 to yAxis7): the registry may list subkeys in any order.
      string[] names = yAxisKey.GetSubKeyNames();
      System.Array.Sort(names);
      foreach (string name in names)
      {
        GraphAxisConf newGraphAxisConf = new GraphAxisConf();
        subKey = yAxisKey.OpenSubKey(name);
        newGraphAxisConf.Name = name;
        newGraphAxisConf.ValueGroup = (ValueGroup)System.Enum.Parse(typeof(ValueGroup), subKey.GetValue("ValueGroup").ToString());
        newGraphAxisConf.ScaleMax = double.Parse(subKey.GetValue("ScaleMax").ToString());
        newGraphAxisConf.ScaleMin = double.Parse(subKey.GetValue("ScaleMin").ToString());
        newGraphAxisConf.Color = System.Drawing.Color.FromArgb(int.Parse(subKey.GetValue("Color").ToString()));
        newGraphAxisConf.Symbol = (ZedGraph.SymbolType)System.Enum.Parse(typeof(ZedGraph.SymbolType), subKey.GetValue("Symbol").ToString());
        newGraphAxisConf.AutoScale = (string.Compare(subKey.GetValue("AutoScale").ToString(), "true", true) == 0 ? true : false);
        newConf.YAxes.Add(newGraphAxisConf);
        subKey.Close();
      }
      yAxisKey.Close();

      key.Close();

      return newConf;
    }

    public void WriteGraphConf(GraphConfiguration conf)
    {
      Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
      try
      {
        // Deleting the whole tree first drops axes that are no longer in conf; the empty catch
        // covers the first run, when there is no tree to delete.
        key.DeleteSubKeyTree(@"Software\Hyperion\Suite\Graphing");
      }
      catch {}

      key = key.CreateSubKey(@"Software\Hyperion\Suite\Graphing");

      //General
      key.SetValue("ShowMinMaxAvg", conf.ShowMinMaxAvg.Value);

      //Xaxes
      Microsoft.Win32.RegistryKey subKey, yAxisKey;
      Microsoft.Win32.RegistryKey xAxisKey = key.CreateSubKey("XAxis");
      foreach(GraphAxisConf config in conf.XAxes)
      {
        subKey = xAxisKey.CreateSubKey(config.Name);
        // SetValue with an enum, double or bool stores its ToString text, so an AutoScale of true
        // becomes "True". Doubles are formatted and later parsed in the current culture, which
        // matches how ReadGraphConf reads them back.
        subKey.SetValue("ValueGroup", config.ValueGroup);
        subKey.SetValue("ScaleMax", config.ScaleMax);
        subKey.SetValue("ScaleMin", config.ScaleMin);
        // Color is converted to a string explicitly so it is stored as text, like the other
        // values.
        subKey.SetValue("Color", config.Color.ToArgb().ToString());
        subKey.SetValue("Symbol", config.Symbol);
        subKey.SetValue("AutoScale", config.AutoScale);
        subKey.Close();
      }
      xAxisKey.Close();

      //YAxes
      yAxisKey = key.CreateSubKey("YAxis");
      foreach(GraphAxisConf config in conf.YAxes)
      {
        subKey = yAxisKey.CreateSubKey(config.Name);
        subKey.SetValue("ValueGroup", config.ValueGroup);
        subKey.SetValue("ScaleMax", config.ScaleMax);
        subKey.SetValue("ScaleMin", config.ScaleMin);
        subKey.SetValue("Color", config.Color.ToArgb().ToString());
        subKey.SetValue("Symbol", config.Symbol);
        subKey.SetValue("AutoScale", config.AutoScale);
        subKey.Close();
      }
      yAxisKey.Close();

      key.Close();
    }

    public void SetValue(string name, string value)
    {
      _regKey.SetValue(name, value);
    }
    /// <summary>
    /// Returns defaultvalue when the name is absent; any stored value is converted with ToString.
    /// </summary>
    public string GetValue(string name, string defaultvalue)
    {
      //always returns a string
      return _regKey.GetValue(name, defaultvalue).ToString();
    }

    /// <summary>
    /// An absent name gives an empty string.
    /// </summary>
    public string GetValue(string name)
    {
      //always returns a string
      return _regKey.GetValue(name, "").ToString();
    }

    public void Dispose()
    {
      _regKey.Close();
    }
  }
}
