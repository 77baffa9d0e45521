		/*
		 * Shows an NPC's dialogue line and matching talk portrait, keyed by the static xmltag, and
		 * offers buttons to return to the stored town or go on to duck selection. Start loads the
		 * XML table before reading from it, so xmltag must be set before this scene starts.
		 */
		using System.Xml.Serialization;

		using UnityEngine;
		using UnityEngine.UI;
		using UnityEngine.SceneManagement;
		using SVGImporter;

		public class DialogNPCRead : MonoBehaviour 
		{
			public TextAsset xmlfile;
			public static string xmltag = "area6_npc4";
					
			void Start () 
			{
				XMLStringTable.Read(xmlfile);
				Text txt1 = GameObject.Find("xmltext").GetComponent<Text>();
				txt1.text = XMLStringTable.getLine(xmltag,0);


                //-------svg --------
                int number = (int.Parse(xmltag[4] + string.Empty) - 1) * 3 + (int.Parse(xmltag[9] + string.Empty) - 1) + 1;
                Debug.Log(number);
                GameObject npc = GameObject.Find("NPC");
                SVGAsset talkImage = Resources.Load("npctalksvg/Talknpc" + number)as SVGAsset;
                npc.GetComponent<SVGImage>().vectorGraphics = talkImage;

			}

            public void back()
            {
				// raceres.town holds the scene name recorded when the race flow started, such as
				// by extrarace.
				SceneManager.LoadScene(raceres.town);
            }

            public void go()
            {
                
                SceneManager.LoadScene("UI Duck Select");
            }

			void Update () 
			{
			
			}
		}
