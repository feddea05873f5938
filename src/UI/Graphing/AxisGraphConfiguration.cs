/*
 * Describes graph axes and symbols for display, and maps the graph's axis settings to a
 * System.Configuration section. AxisSelection and SymbolSelection are plain value holders. Their
 * display names fall back to the enum's name when no name is given. GraphConfiguration exposes X
 * and Y axis collections of GraphAxisConf elements, keyed by Name, plus a name/value annotation
 * element. Each configuration property reads and writes the base indexer under the same string as
 * its ConfigurationProperty attribute, so the two must stay identical.
 */
using System;
using System.Configuration;
using System.Drawing;

namespace Hyperion.UI.Graphing
{
	/// <summary>
	/// Constructors chain from the parameterless one, each adding fields. The unit stays null
	/// unless the unit overload is used.
	/// </summary>
	public class AxisSelection
	{
		private ValueGroup m_SelectedValueGroup;
		private string m_AxisName;
		private Color m_AxisColor;
		private ZedGraph.SymbolType m_SymbolType;
		private string m_unit;
		private bool m_autoScale = true;
		private int m_scaleMin;
		private int m_scaleMax;

		public ValueGroup SelectedValueGroup {
			get { return m_SelectedValueGroup; }
			set { m_SelectedValueGroup = value; }
		}

		public string AxisName {
			// A blank or whitespace-only name falls back to the value group's enum name. For
			// example, a default instance reports "NotUsed". The property has no setter, so the
			// name can only be set through a constructor.
			get {
				if (m_AxisName.Trim().Length > 0) {
					return m_AxisName;
				} else {
					return m_SelectedValueGroup.ToString();
				}
			}
		}

		public Color Color {
			get { return m_AxisColor; }
			set { m_AxisColor = value; }
		}

		public ZedGraph.SymbolType Symbol {
			get { return m_SymbolType; }
			set { m_SymbolType = value; }
		}

		public string Unit {
			get { return m_unit; }
			set { m_unit = value; }
		}

		public bool AutoScale {
			get { return m_autoScale; }
			set { m_autoScale = value; }
		}

		/// <summary>
		/// Stored as int here, while GraphAxisConf keeps ScaleMin and ScaleMax as double.
		/// </summary>
		public int ScaleMin {
			get { return m_scaleMin; }
			set { m_scaleMin = value; }
		}

		public int ScaleMax {
			get { return m_scaleMax; }
			set { m_scaleMax = value; }
		}
		
		public AxisSelection() {
			m_SelectedValueGroup = ValueGroup.NotUsed;
			m_AxisName = "";
			m_AxisColor = Color.Black;
			m_SymbolType = ZedGraph.SymbolType.None;
			m_autoScale = true;
			m_scaleMax = 0;
			m_scaleMin = 0;
		}
		
		public AxisSelection(ValueGroup valueGroup)
			: this() {
			m_SelectedValueGroup = valueGroup;
			m_AxisName = "";
		}

		public AxisSelection(string axisName, ValueGroup valueGroup)
			: this(valueGroup) {
			m_AxisName = axisName;
		}

		public AxisSelection(string axisName, ValueGroup valueGroup, Color color, ZedGraph.SymbolType symbol)
			: this(axisName, valueGroup) {
			m_AxisColor = color;
			m_SymbolType = symbol;
		}

		public AxisSelection(string axisName, ValueGroup valueGroup, Color color, ZedGraph.SymbolType symbol, string unit)
			: this(axisName, valueGroup, color, symbol) {
			// The unit is stored trimmed, so a non-null string is required.
			m_unit = unit.Trim();
		}
		/// <summary>
		/// This overload sets scaling but leaves the unit null.
		/// </summary>
		public AxisSelection(string axisName, ValueGroup valueGroup, Color color, ZedGraph.SymbolType symbol, bool autoscale, int scalemin, int scalemax)
			: this(axisName, valueGroup, color, symbol) {
			m_autoScale = autoscale;
			m_scaleMin = scalemin;
			m_scaleMax = scalemax;
		}
	}


	/// <summary>
	/// Pairs a ZedGraph symbol type with an optional display name. Neither can change after
	/// construction.
	/// </summary>
	public class SymbolSelection
	{
		private ZedGraph.SymbolType m_SymbolType;
		private string m_SymbolName;
		public string SymbolName
		{
			get 
			{
				// A blank name falls back to the enum name. For example, SymbolType.None with ""
				// reports "None".
				if (m_SymbolName.Trim().Length > 0)
				{
					return m_SymbolName;
				}
				else
				{
					return m_SymbolType.ToString();
				}
			}
		}

		public ZedGraph.SymbolType SelectedSymbolType
		{
			get { return m_SymbolType; }
		}

		public SymbolSelection()
		{
			m_SymbolName = "";
			m_SymbolType = ZedGraph.SymbolType.None;
		}
		public SymbolSelection(string symbolName, ZedGraph.SymbolType symbolType)
			: this()
		{
			// Trimming turns a whitespace-only name into an empty one, which triggers the
			// SymbolName fallback.
			m_SymbolName = symbolName.Trim();
			m_SymbolType = symbolType;
		}
	}

	/// <summary>
	/// Each property is stored in the section's property bag under its attribute name, so renaming
	/// one side alone breaks loading and saving.
	/// </summary>
	public class GraphConfiguration : ConfigurationSection
	{

		[ConfigurationProperty("YAxes")]
		public GraphAxisConfCollection YAxes
		{
			get { return (GraphAxisConfCollection)base["YAxes"]; }
			set { base["YAxes"] = value; }
		}

		[ConfigurationProperty("XAxes")]
		public GraphAxisConfCollection XAxes
		{
			get { return (GraphAxisConfCollection)base["XAxes"]; }
			set { base["XAxes"] = value; }
		}

		[ConfigurationProperty("ShowMinMaxAvg")]
		public AnnotationConf ShowMinMaxAvg
		{
			get { return (AnnotationConf)base["ShowMinMaxAvg"]; }
			set { base["ShowMinMaxAvg"] = value; }
		}
	}

	public sealed class GraphAxisConf : ConfigurationElement
	{
		/// <summary>
		/// The key of GraphAxisConfCollection. A configured element without it fails to load
		/// because it is required.
		/// </summary>
		[ConfigurationProperty("Name", IsKey = true, IsRequired = true)]
		public string Name
		{
			get { return (string)base["Name"]; }
			set { base["Name"] = value; }
		}

		[ConfigurationProperty("ValueGroup")]
		public ValueGroup ValueGroup
		{
			get { return (ValueGroup)base["ValueGroup"]; }
			set { base["ValueGroup"] = value; }
		}

		[ConfigurationProperty("Color")]
		public Color Color
		{
			get { return (Color)base["Color"]; }
			set { base["Color"] = value; }
		}

		[ConfigurationProperty("Symbol")]
		public ZedGraph.SymbolType Symbol
		{
			get { return (ZedGraph.SymbolType)base["Symbol"]; }
			set { base["Symbol"] = value; }
		}

		[ConfigurationProperty("AutoScale")]
		public bool AutoScale
		{
			get { return (bool)base["AutoScale"]; }
			set { base["AutoScale"] = value; }
		}

		[ConfigurationProperty("ScaleMin")]
		public double ScaleMin
		{
			get { return (double)base["ScaleMin"]; }
			set { base["ScaleMin"] = value; }
		}

		[ConfigurationProperty("ScaleMax")]
		public double ScaleMax
		{
			get { return (double)base["ScaleMax"]; }
			set { base["ScaleMax"] = value; }
		}
	}

	public sealed class AnnotationConf : ConfigurationElement
	{
		[ConfigurationProperty("Name", IsKey = true, IsRequired = true)]
		public string Name
		{
			get { return (string)base["Name"]; }
			set { base["Name"] = value; }
		}

		[ConfigurationProperty("Value")]
		public string Value
		{
			get { return (string)base["Value"]; }
			set { base["Value"] = value; }
		}
	}

	/// <summary>
	/// BasicMap with ElementName "GraphAxisConf" means each child appears in the file as a
	/// GraphAxisConf element rather than as add, remove or clear tags.
	/// </summary>
	public sealed class GraphAxisConfCollection : ConfigurationElementCollection
	{
		protected override ConfigurationElement CreateNewElement()
		{
			return new GraphAxisConf();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((GraphAxisConf)element).Name;
		}

		protected override string ElementName
		{
			get { return "GraphAxisConf"; }
		}

		public override ConfigurationElementCollectionType CollectionType
		{
			get { return ConfigurationElementCollectionType.BasicMap; }
		}

		public GraphAxisConf this[int index]
		{
			get { return (GraphAxisConf)BaseGet(index); }
			// Replaces the element at the position by removing it and then inserting the new one
			// at the same index.
			set
			{
				if (BaseGet(index) != null)
				{
					BaseRemoveAt(index);
				}
				BaseAdd(index, value);
			}
		}

		public void Add(GraphAxisConf gac)
		{
			// Passing true makes adding a second element with an existing Name throw instead of
			// replacing the first.
			base.BaseAdd(gac, true);
		}

		/// <summary>
		/// Hides the base string indexer. It returns null when no element has that Name.
		/// </summary>
		public new GraphAxisConf this[string Name]
		{
			get { return (GraphAxisConf)BaseGet(Name); }
		}

		/// <summary>
		/// Scans every key with ordinal, case-sensitive string comparison. An empty collection
		/// returns false.
		/// </summary>
		public bool ContainsKey(string key)
		{
			bool bRet = false;
			object[] keys = this.BaseGetAllKeys();
			foreach (object obj in keys)
			{
				if ((string)obj == key)
				{
					bRet = true;
					break;
				}
			}


			return bRet;
		}
	}
}
