/*
 * Holds the coin and ruby counts: GetPlayerPrefs loads both from PlayerPrefs, 0 when unsaved, and
 * each Add method changes one count and saves the new total at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Wallet : MonoBehaviour {
	
	public int coins;
	public int rubies;
	
	// The penguin of each penguin scene, by build index - 1.
	public static string[] pengList = {"penguin_Standard"};
	public static Hashtable ownsPeng = new Hashtable() { {"penguin_Standard", true} };
	
	public virtual void GetPlayerPrefs () {
		coins = PlayerPrefs.GetInt("Player Coins", 0);
		rubies = PlayerPrefs.GetInt("Player Rubies", 0);
	}
	
	public virtual void AddCoins (int n) {
		coins += n;
		PlayerPrefs.SetInt("Player Coins", coins);
	}
	
	public virtual void AddRubies (int n) {
		rubies += n;
		PlayerPrefs.SetInt("Player Rubies", rubies);
	}
}
