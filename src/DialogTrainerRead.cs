		/*
		 * Sets up the trainer screen for the current town. It loads the XML table, fills in the
		 * trainer's description text and shopkeeper portrait, then locks every minigame button
		 * whose unlock key is absent from PlayerPrefs. The town is identified by the fifth
		 * character of selecttrain.currenttown, so one character picks both the "area?_trainer"
		 * text id and the Shop_TrainNpc texture. A locked button keeps its place but is dimmed to
		 * half alpha, topped with a cloned lock icon, stripped of its Button component and flagged
		 * through selecttrain.islock.
		 */
		using System.Xml.Serialization;
		using System.IO;

		using UnityEngine;
		using UnityEngine.UI;


		public class DialogTrainerRead : MonoBehaviour 
		{
			public TextAsset xmlfile;
					
			void Start () 
			{
				XMLStringTable.Read(xmlfile);
				Debug.Log("area"+(selecttrain.currenttown[4]+ "_trainer").ToString());
				Text txt1 = GameObject.Find("Text Description").GetComponent<Text>();
				txt1.text = XMLStringTable.getLine("area"+(selecttrain.currenttown[4]+ "_trainer").ToString() , 0);

                GameObject img1  = GameObject.Find("IM Shopkeeper");
                Texture2D tex = Resources.Load("shop/Art/GUI/image/Shop_TrainNpc" + selecttrain.currenttown[4]) as Texture2D;
                // The new sprite reuses the old sprite's rect, so the loaded texture must be at
                // least that large.
                img1.GetComponent<Image>().sprite = Sprite.Create(tex, img1.GetComponent<Image>().sprite.rect, new Vector2(0.5f, 0.5f));

                // Covers minigames 1 to 24; each needs a scene object named "B Minigame " plus its
                // number.
                for (int i=1; i<25; i++)
                {
                    if (PlayerPrefs.HasKey("minigame" + i.ToString())==false)
                    {
						
                        // Clones the template named "lock" rather than moving it, so the template
                        // stays available for the next locked button.
                        GameObject lockIcon = (GameObject)Instantiate(GameObject.Find("lock"));
                        lockIcon.transform.parent = GameObject.Find("B Minigame " + i).transform;
						
                        lockIcon.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 20);
						
						
						
						
	                    Color unlockedColor = GameObject.Find("B Minigame " + i).GetComponent<Image>().color;
	                    unlockedColor.a = 0.5f;
	                    GameObject.Find("B Minigame " + i).GetComponent<Image>().color = unlockedColor;
	
	                    unlockedColor = GameObject.Find("B Minigame " + i).transform.Find("IM").gameObject.GetComponent<Image>().color;
	                    unlockedColor.a = 0.5f;
	                    GameObject.Find("B Minigame " + i).transform.Find("IM").gameObject.GetComponent<Image>().color = unlockedColor;
	
	                    
	                    // Removing the Button stops clicks, while islock lets selecttrain see the
	                    // lock as well.
	                    Destroy(GameObject.Find("B Minigame " + i).GetComponent<Button>());
                        GameObject.Find("B Minigame " + i).GetComponent<selecttrain>().islock = true;
                        
                    }
                    
                }
			}


			void Update () 
			{
			
			}
		}
