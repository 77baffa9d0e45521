/*
 * Debug script that loads an XML string table, logs every id and prints one entry.
 */
using UnityEngine;

		public class StringExample : MonoBehaviour 
		{
			public TextAsset xml;

			void Start () 
			{
				XMLStringTable.Read(xml);
				XMLStringTable.LogAllID();
				Debug.Log(XMLStringTable.getID("tut_climb4").line.Length);
				Debug.Log(XMLStringTable.getLine("tut_climb4",2));
			}

			void Update () 
			{
			
			}

		}
