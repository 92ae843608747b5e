/*
 * Base menu that shows and hides itself by toggling its GameObject; CloseMenu also plays the
 * button sound, and subclasses override these to add behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

    public class BasicMenu : MonoBehaviour {



    public BasicMenu () {
		
	}

    public virtual void ShowMenu()
    {
        gameObject.SetActive(true);
    }

    public virtual void HideMenu()
    {
        gameObject.SetActive(false);
    }

    public virtual void CloseMenu()
    {
        HideMenu();
        GameMenu.Instance.PlaySound("ButtonPressed");
    }
}
