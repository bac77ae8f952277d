using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;

public class ConfigParser : IConfigParser
{
    /// <summary>
    /// Builds one T for each Nodes/Node element in Resources/Config/&lt;tablename&gt;, or in the copy
    /// SetLevels saved, keyed by its public int field ID. When an ID repeats, the first node is kept
    /// and later ones are dropped.
    /// </summary>
    public override Dictionary<int, T> Loading<T>(string tablename)
    {
        Dictionary<int, T> maps = new Dictionary<int, T>();
        XmlDocument xml = new XmlDocument();
        // A null resolver keeps the parser from fetching external resources named in the document.
        xml.XmlResolver = null;

        TextAsset textAsset = Resources.Load("Config/" + tablename) as TextAsset;
        if (System.IO.File.Exists(SavedPath(tablename)))
            xml.Load(SavedPath(tablename));
        else
            xml.LoadXml(textAsset.text);

        XmlNodeList nodeList = xml.SelectNodes("Nodes/Node");
        for (int i = 0; i < nodeList.Count; i++)
        {
            XmlElement xe = (XmlElement)nodeList[i];
            T t = this.CreateAndSetValue<T>(xe);
            //通过反射  获取名字为ID的属性 
            FieldInfo field = t.GetType().GetField("ID");
            int ID = (int)field.GetValue(t);
            if (!maps.ContainsKey(ID))
            {
                maps.Add(ID, t);
            }
        }

        return maps;
    }

	/// <summary>
	/// Sets unlock="1" on every Node of the table and writes the whole document to
	/// persistentDataPath, where Loading reads it from then on.
	/// </summary>
	public static void SetLevels(string tablename, string name = null, int unlock = 0)
	{

		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		
		TextAsset textAsset = Resources.Load("Config/" + tablename) as TextAsset;
		xml.LoadXml(textAsset.text);
		
		XmlNodeList nodeList = xml.SelectNodes("Nodes/Node");
		for (int i = 0; i < nodeList.Count; i++) {
			XmlElement xe = (XmlElement)nodeList [i];
			xe.SetAttribute ("unlock", "1");
		}
		xml.Save (SavedPath (tablename));

	}

	static string SavedPath(string tablename)
	{
		return System.IO.Path.Combine (Application.persistentDataPath, tablename + ".xml");
	}
}
