/*
 * Sizes a 2D box collider on a UI element to match its Image when the scene starts: with
 * preserveAspect it matches the scaled sprite area, otherwise the full rect.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxColliderSize : MonoBehaviour {

	// Use this for initialization
	void Start () {

		SetBoxCollider ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	private void SetBoxCollider()
	{
		RectTransform rt = this.gameObject.GetComponent <RectTransform>();
		BoxCollider2D boxCollider2d = rt.gameObject.GetComponent<BoxCollider2D> ();
		if (boxCollider2d != null) {
			Image currImage = rt.gameObject.GetComponent <Image> ();
			if (currImage.preserveAspect) {
				int intX = (int)currImage.sprite.rect.width;
				int intY = (int)currImage.sprite.rect.height;
		
				float rectWidth = currImage.rectTransform.rect.width;
				float rectHeight = currImage.rectTransform.rect.height;
		
				// The smaller scale keeps the sprite inside both dimensions. For example, a 100x50
				// sprite in a 200x200 rect gives min(2, 4) = 2 and a 200x100 collider.
				float factor = Mathf.Min(rectWidth / intX, rectHeight / intY);
		
				float fillingWidth = currImage.sprite.rect.width * factor;
				float fillingHeigt = currImage.sprite.rect.height * factor;
		
				boxCollider2d.size = new Vector2(fillingWidth, fillingHeigt);

			} 
			else {
				boxCollider2d.size = currImage.rectTransform.rect.size;
			}
		}
	}








}
