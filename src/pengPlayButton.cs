/*
 * Shows this button only when the static Wallet ownership table marks the penguin named by
 * nameThis as owned, hiding it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class pengPlayButton : MonoBehaviour {
	
	public string nameThis;
	private GameObject walletObj;
	private Wallet playerWallet;
	
	public void Start () {
	    walletObj = GameObject.FindWithTag("Wallet");
	    playerWallet = (Wallet)(walletObj.GetComponent(typeof(Wallet)));
	    gameObject.SetActive( (bool)Wallet.ownsPeng[nameThis] );
	}
	
	public void Update () {
	    
	}
}
