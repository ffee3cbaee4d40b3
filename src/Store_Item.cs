/*
 * Runs one store entry whose state, saved under ID, is 0 for locked, 1 for unlocked or 2 for
 * selected. Start loads that state and applies it. A click buys a locked item using the coin count
 * shown on screen, or selects an unlocked one. Selecting tells every item in OtherItems to
 * unselect, then puts this item's materials on the model ball. For non-background items it also
 * sets them on the intro ball, the trail and the destroy effect.
 */
#pragma warning disable 1591

using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class Store_Item : MonoBehaviour {
	public bool isBackground;
	public AudioClip UnlockSound;
	public AudioClip BuySound;
	public string ID;
	public Material LockedMat,UnLockedMat,SelectedMat;
	public GameObject Preview;
	public Material PreviewLockedMat;
	public Material PreviewMat;
	public GameObject Price;
	public int PriceInt;
	public GameObject[] OtherItems;
	public int Stat ;
	public GameObject PreviewBall,ModelBall;
	public Material ItemBallMat,ItemBallTrailRendererMat;
	public GameObject ModelIntroBall;
	public Ball ModelFX;
	public GameObject ItemFX;
	public TextMesh Coins;
	private int TotalCoins;
	private AudioSource MyAudio;
	private bool Hited;
	private int TotalCoinsValue;
	public GameObject Coins_Store;

	public virtual void Start (){
		MyAudio = GetComponent<AudioSource>();
		Stat = PlayerPrefs.GetInt(ID,0);
		Check(Stat);

	}
	/// <summary>
	/// States other than 0, 1 and 2 change nothing.
	/// </summary>
	public virtual void Check (int MyStat){
		if(MyStat==0){
			GetComponent<Renderer>().material=LockedMat;
			Preview.GetComponent<Renderer>().material=PreviewLockedMat;
		}
		else if(MyStat==1){
			Unlock();
		}
		else if(MyStat==2){
			Unlock();
			Select();
		}
	}
	public virtual IEnumerator Clicked (){
		if(Stat==0){
			TotalCoinsValue = UnityBuiltins.parseInt(Coins.text);
			// Coins plus one above the price means coins at least equal to the price. With 100
			// coins and a price of 100, the purchase goes through and leaves 0.
			if(TotalCoinsValue+1>PriceInt&&!Hited){
				Hited = true;
				Coins.text=(TotalCoinsValue-PriceInt).ToString();
				PlayerPrefs.SetInt("Coins",TotalCoinsValue-PriceInt);
				Coins.transform.parent.gameObject.SendMessage("Pop");
				MyAudio.PlayOneShot(BuySound,0.7f);
				MyAudio.PlayOneShot(UnlockSound,0.7f);
				Unlock();
				Select();
				yield return new WaitForSeconds(1);
				Hited = false;
			}else{
				yield return new WaitForSeconds(0.5f);
				Coins_Store.SendMessage("Clicked");
			
			}
		}
		else if(Stat==1){
			Select();
		}
	}
	public virtual void Unlock (){
		Price.active=false;
		if(!isBackground)PreviewBall.active=true;
		GetComponent<Renderer>().material=UnLockedMat;
		Preview.GetComponent<Renderer>().material=PreviewMat;
		PlayerPrefs.SetInt(ID,1);
		Stat=1;
	}
	public virtual void Select (){
		// Unselecting first means this item ends up selected even if OtherItems lists it.
		UnSelectAll();
		GetComponent<Renderer>().material =SelectedMat ;
		SetTargetMat();
		Stat =2 ;
		PlayerPrefs.SetInt(ID,2);
	}
	public virtual void UnSelectAll (){
		
		for (int x=0;x<OtherItems.Length;x++){
			OtherItems[x].SendMessage("Unselect");
		}		
	}
	public virtual void Unselect (){
		if(Stat==2){
			GetComponent<Renderer>().material = UnLockedMat;
			Stat = 1;
			PlayerPrefs.SetInt(ID,1);
		}
	}
	public virtual void SetTargetMat (){
		ModelBall.GetComponent<Renderer>().material = ItemBallMat;
		if(!isBackground){
			ModelIntroBall.GetComponent<Renderer>().material = ItemBallMat;
			ModelBall.GetComponent<TrailRenderer>().material = ItemBallTrailRendererMat;
			ModelFX.Fx_Destroy = ItemFX;
		}
	}
}
