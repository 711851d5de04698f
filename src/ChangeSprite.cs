/*
 * Swaps the object's sprite for one loaded from Resources by path. For eatable items it then has
 * DummySprite rebuild its editable copy, so later bites mark the new image.
 */
using UnityEngine;

[System.Serializable]
public class ChangeSprite : MonoBehaviour {
	
	
	SpriteRenderer itemRender;
	public bool eatable;
	DummySprite eatableItem;
	
	public virtual void Awake() {
		itemRender = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));


		if(eatable)
		{
			// Only fetched when eatable, so in that case SpriteChange relies on a DummySprite on
			// the same object.
			eatableItem = (DummySprite)GetComponent(typeof(DummySprite));
		}
	}
	
	public virtual void Start() {}
	
	public virtual void Update() {}
	
	public virtual void SpriteChange(string path)
	{
	
    	Debug.Log("Path " + path);
		itemRender.sprite =(Sprite)Resources.Load(path, typeof(Sprite));
		
		if(eatable)
		{
			Debug.Log("Eatable");
			eatableItem.CreateDummySprite();
		}
			
	}
}
