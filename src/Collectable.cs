using UnityEngine;

/// <summary>
/// A pickup kind: how many rows apart it spawns, how likely, and from which row on.
/// </summary>
[System.Serializable]
public class Collectable {
	
	public string name;
	public int frequency;
	public float probability;
	public GameObject gameObject;
	public int startLevel;
	public int colCounter;
	
	public Collectable (string name, int frequency, float probability, GameObject gameObject) : this(name, frequency, probability, gameObject, 0) {}
	
	public Collectable (string name, int frequency, float probability, GameObject gameObject, int startLevel) {
		this.name = name;
		this.frequency = frequency;
		this.probability = probability;
		this.gameObject = gameObject;
		this.startLevel = startLevel;
		colCounter = frequency;
	}
	
	// A new count of rows from half to one and a half times frequency, never below 1.
	public virtual void RandomizeFreq () {
		colCounter = System.Math.Max(1, Random.Range(frequency / 2, frequency + frequency / 2 + 1));
	}
}
