/*
 * For non-en_US locales, loads a sprite from i18n/locale/object-name, assigns it to the sibling
 * Image and resizes it to native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class i18nImg : MonoBehaviour {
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
		StartCoroutine(UtilComponent._LoadResource<Sprite>("i18n/"+Context.locale+"/"+gameObject.name,(Sprite spr)=>{
			Image img = GetComponent<Image>();
			img.sprite=spr;
			img.SetNativeSize();
		}));
			
   		
    }
}
