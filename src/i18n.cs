/*
 * For non-en_US locales, when enabled, replaces the sibling Text with the DB_i18n row keyed by the
 * object's name and loads that locale's font. Only zh_CN has a text column here; other locales
 * keep their text but still get the font swap.
 */
using UnityEngine;
using UnityEngine.UI;

public class i18n : MonoBehaviour {
	public bool updateFont=true;
	public bool updateText=true;
	void Awake () {
	}
	void OnEnable()
    {
		if(Context.locale!="en_US")
        {
			Refresh();
		}
	}
	void Refresh()
    {
		string key=gameObject.name;
        if (updateText)
        {
			
			var r=DB_i18n.getRow(key);
			if(r==null)
			{
				Debug.Log("error i18n key "+Utils.TraceGameObjectHierarchy(transform));
			}
			else
			{
				string val=null;
				
				switch(Context.locale)
				{
					case "zh_CN":
					{
						val=r.zh_CN;
						break;
					}
				}

				if(val!=null)
				{
					Text text = GetComponent<Text>();
					text.text=val;
				}
			}
		}
		
		if(updateFont)
        {
			StartCoroutine(UtilComponent._LoadResource<Font>("i18n/"+Context.locale+"/font",(Font font)=>{
				Text text = GetComponent<Text>();
				text.font=font;
			}));
		}
            
        
    }
}
