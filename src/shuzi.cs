/*
 * Shows one digit cell: ToSprite picks a sprite from allsprite by index, and changAlfa restores
 * the image to opaque white after a fade.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class shuzi : MonoBehaviour {
	public Image myIma;
	public Sprite[] allsprite;



	// Use this for initialization
	void Start () {
		myIma = GetComponent<Image>();
	}

	public void ToSprite(int index)
    {
		if (allsprite.Length > index )
		{
			if (allsprite.Length > index)
			{
				myIma.sprite=allsprite[index];
            }
			if (myIma.sprite!=allsprite[index])
			{
				myIma.DOFade(0f, 0.2f).OnComplete(changAlfa);
			}
		}
	}
	void changAlfa()
    {

		myIma.color= new Color(1, 1, 1,1);
        }



}
