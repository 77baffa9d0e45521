		/*
		 * Loads an XML string table into one shared static copy and looks up text entries by id.
		 * Read must run before the lookups; later Reads replace the table that all callers share.
		 */
		using System.Xml.Serialization;
		using System.IO;
		using UnityEngine;

		public class XMLStringTable 
		{

			[XmlRootAttribute("string_table")]
			public class StringTable
			{
				[XmlArrayAttribute("texts")]
				[XmlArrayItemAttribute("text")]
				
				public xText[] text;
			}

			public class xText 
			{
				[XmlAttributeAttribute("id")]
				public string id;

				[XmlArrayAttribute("lines")]
				[XmlArrayItemAttribute("line")]
				public string[] line;
			}

			public static StringTable rawdata = null;

			public static void Read(TextAsset xmlfile)
			{
				// A null asset returns before clearing, so the previously loaded table stays in
				// use.
				if (xmlfile==null) return;
					rawdata = null;
				XmlSerializer xs = new XmlSerializer(typeof(StringTable), new XmlRootAttribute("string_table"));
				using(StringReader sr = new StringReader(xmlfile.text))
				{
					rawdata = xs.Deserialize(sr) as StringTable;
			    }
			}

			// test function
			public static void LogAllID()
			{
				if (rawdata == null) return;
				if (rawdata.text.Length>0)
				for (int i=0; i< (rawdata.text.Length) ; i++)
					Debug.Log(rawdata.text[i].id);
			}

			public static xText getID(string id)
			{
				if (rawdata == null) return null;
				if (rawdata.text.Length>0)
				for (int i=0; i< (rawdata.text.Length) ; i++)
				{
					// Matching is exact and the first entry with the id wins if ids repeat.
					if (rawdata.text[i].id == id)
						return rawdata.text[i];
				}
				return null;
			}

			public static string getLine(string id, int line)
			{
				if (rawdata == null) return null;
				if (rawdata.text.Length>0)
				for (int i=0; i< (rawdata.text.Length) ; i++)
				{
					if (string.Compare(rawdata.text[i].id , id)==0)
						return rawdata.text[i].line[line];
				}
				// A missing id returns a readable message instead of null, so callers can put the
				// result straight into a Text.
				return id+" Not Found in XML File.";
			}
		}
