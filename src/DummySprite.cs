/*
 * Lets an item be bitten. Awake copies the sprite's texture into a new ARGB32 texture and shows a
 * sprite built on that copy. While AppController.isEating is set, a tap on the item calls Eating,
 * which makes the pixels under a bite-shaped mask transparent. Because edits go to the copy, the
 * sprite asset itself is left unchanged. ChangeSprite calls CreateDummySprite again after swapping
 * the image.
 */
using UnityEngine;

[System.Serializable]
public class DummySprite : MonoBehaviour {
		
	public Texture2D dummyTexture;
	
	
	Sprite originalSprite;
	Texture2D originalSpriteTexture;
	Texture2D originalTextureDummy;
	Texture2D maskedTexture;
	Sprite dummySprite;
	Color colorPixel;
	
	private bool detected;
	
	
	public virtual void Awake() {

		CreateDummySprite();	
		
	}
	
	public virtual void CreateDummySprite()
	{
		// The copy made for the previous image is released before a new one is made.
		if(dummySprite != null)
		{
			Destroy(originalTextureDummy);
			Destroy(dummySprite);
		}
		
		//create dummy sprite and dummy sprite texture
		originalSprite =  ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite;
		originalSpriteTexture = originalSprite.texture;
		
		int originalWidth = originalSpriteTexture.width;
		int originalHeight = originalSpriteTexture.height;
		originalTextureDummy = new Texture2D(originalWidth,originalHeight, TextureFormat.ARGB32,false);

		// GetPixels reads the whole source texture, and Sprite.Create below reuses
		// originalSprite.rect, so a sprite cut from a larger texture keeps its region. The source
		// texture must be readable for GetPixels to work.
		Color[] cols= originalSprite.texture.GetPixels(0,0,originalWidth,originalHeight);
		originalTextureDummy.SetPixels(cols);
		originalTextureDummy.Apply();
		

		// The new sprite has a centred pivot and 100 pixels per unit.
		dummySprite = Sprite.Create (originalTextureDummy, originalSprite.rect, new Vector2(0.5f,0.5f), 100);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = dummySprite;
	 	
		//get sprite texture
		maskedTexture = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite.texture;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		if(AppController.isEating)
		{
			if(Input.touchCount == 1)
			{
				
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
			
				if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
				{
					// OverlapPointAll lists every collider under the touch, so this item is bitten
					// even when another collider lies on top of it. detected then blocks further
					// bites until the touch ends or the finger count changes.
					Collider2D[] detectItems = Physics2D.OverlapPointAll(touchPos);
					for(int i =0; i < detectItems.Length; i++)
					{
						if(detectItems[i] == GetComponent<Collider2D>())
						{
							Eating(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
							detected = true;
							break;
						}
					
					}
					
					
					// The bite sound plays only when this collider is the single one that
					// OverlapPoint returns.
					if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
					{
						if(AppController.isSound){
							SoundPoolInit.activity.Call<int>("playSound",1,false);
						}

					}
					
					
			
				}	
				
				if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
				{
					if(detected)
					{
						detected = false;
					}
				}
			}
			else
			{
				detected = false;
			}
				
			//Editor Commands for testing
			if(Input.GetMouseButtonDown(0) && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer )
			{
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
			
				if(!detected)
				{
					Collider2D[] detectItems = Physics2D.OverlapPointAll(touchPos);
					for(int i =0; i < detectItems.Length; i++)
					{
				
						if(detectItems[i] == GetComponent<Collider2D>())
						{
							Debug.Log("I found you" + transform.name);
							Eating(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
				
							break;
						}
					
					}
					detected = true;
				}
			}
			else
			{
				detected = false;
			}
		}
	}

	public virtual void Eating(Vector2 touchPos)
	{
		Debug.Log("Eating");

		//Calculate Bite Position

		Vector3 screenPosition = Camera.main.WorldToScreenPoint(transform.position);
		Vector2 screenPoint = new Vector2(screenPosition.x, screenPosition.y);
		// pixelPosition is the sprite's screen centre moved back by half the texture size, scaled
		// with getMWidth and getMHeight. bitePos below is the touch's offset from that corner.
		Vector2 pixelPosition = new Vector2(screenPoint.x - AppController.getMWidth(maskedTexture.width) / 2, screenPoint.y - AppController.getMHeight(maskedTexture.height) / 2);
	
		Debug.Log("pixelPosition :" + pixelPosition);
		Debug.Log("touchPos : " + touchPos);

		Vector2 bitePos = new Vector2(touchPos.x - pixelPosition.x, touchPos.y - pixelPosition.y);
		
	
		//Need to loop through the pixels
		for (int x = 0; x < dummyTexture.width; x++)
		{
			for (int y = 0; y < dummyTexture.height; y++)
			{
				//Get The Pixel postion for applying to mask
				Vector2 bitePixel = new Vector2(AppController.getRWidth(bitePos.x)- (dummyTexture.width / 2) + x, AppController.getRHeight(bitePos.y) -(dummyTexture.height / 2) + y);
				

				//if I found a highlighted pixel and it's in the texture
				if(dummyTexture.GetPixel(x,y).a == 0 && bitePixel.x < maskedTexture.width && bitePixel.x > 0 &&  bitePixel.y < maskedTexture.height  && bitePixel.y > 0 )
				{
					colorPixel = maskedTexture.GetPixel(Mathf.FloorToInt(bitePixel.x),Mathf.FloorToInt(bitePixel.y));
					colorPixel.a = 0;
					
					maskedTexture.SetPixel(Mathf.FloorToInt(bitePixel.x),Mathf.FloorToInt(bitePixel.y),colorPixel);
				}
				
			}
		}
	
		
		// A single Apply after the loop uploads all changed pixels at once rather than pixel by
		// pixel.
		maskedTexture.Apply();	
		
	}
}
