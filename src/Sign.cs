using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A score sign: placed at meters * scoreFactor, so it passes the penguin when the score reaches
/// meters, and scrolled with movingObjects.
/// </summary>
[System.Serializable]
public class Sign {
	
	public Sign (string text, int fontSize, int meters, Color color, List<GameObject> movingObjects, GameObject signObject, float scoreFactor) : this(meters, movingObjects, signObject, scoreFactor) {
		TextMesh mesh = signObject.GetComponent<TextMesh>();
		mesh.text = text;
		mesh.fontSize = fontSize;
		mesh.color = color;
	}
	
	protected Sign (int meters, List<GameObject> movingObjects, GameObject signObject, float scoreFactor) {
		Vector3 pos = signObject.transform.position;
		signObject.transform.position = new Vector3(pos.x, meters * scoreFactor, pos.z);
		signObject.SetActive(true);
		movingObjects.Add(signObject);
	}
}
