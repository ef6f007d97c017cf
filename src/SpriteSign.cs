using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A tutorial sign: shows sprite in firstColor and turns secondColor when the penguin touches it.
/// </summary>
[System.Serializable]
public class SpriteSign : Sign {
	
	public SpriteSign (int meters, Color firstColor, Color secondColor, Sprite sprite, List<GameObject> movingObjects, GameObject signObject, float scoreFactor) : base(meters, movingObjects, signObject, scoreFactor) {
		SpriteRenderer spriteRenderer = signObject.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = sprite;
		spriteRenderer.color = firstColor;
		signObject.GetComponent<changeSpriteColorOnTouch>().SetSecondColor(secondColor);
	}
}
