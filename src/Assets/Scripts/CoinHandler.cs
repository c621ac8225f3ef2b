/*
 * Shows one of four coin objects at a time, picked at random, and spins that coin every frame. The
 * static mCoinRandomNumber holds both the pick from ShowCoin and the selector used in Update, so
 * every CoinHandler shares it.
 */
using UnityEngine;

public class CoinHandler : MonoBehaviour {

	public GameObject mCoin1;
	public GameObject mCoin2;
	public GameObject mCoin3;
	public GameObject mCoin4;

	public static int mCoinRandomNumber=1;

	void Start () {

		// The coins are looked up by name only when mCoin1 is unassigned. GameObject.Find sees
		// only active objects, so the coins must be active until this lookup, after which they are
		// hidden.
		if (mCoin1 == null) {

			mCoin1 = GameObject.Find("coin1");
			mCoin2 = GameObject.Find("coin2");
			mCoin3 = GameObject.Find("coin3");
			mCoin4 = GameObject.Find("coin4");

			HideCoins();
		}

	}
	
	public void HideCoins()
	{
		mCoin1.SetActive (false);
		mCoin2.SetActive (false);
		mCoin3.SetActive (false);
		mCoin4.SetActive (false);
	}
	
	public int IsCoinActive(){

		// Returns the number of the first active coin, checked in order from 1 to 4, or 0 when
		// none is active.
		int retVal=0;

		if (mCoin1.activeSelf) {
			retVal =1;
		}else if (mCoin2.activeSelf) {
			retVal =2;
		}else if (mCoin3.activeSelf) {
			retVal =3;
		}else if (mCoin4.activeSelf) {
			retVal = 4;
		}

		return retVal;

	}

	public void ShowCoin ()
	{
		 // The integer Random.Range excludes its upper bound, so this picks a value from 1 to 4.
		 mCoinRandomNumber = Random.Range (1, 5);
		
		if (mCoinRandomNumber == 1) {
			mCoin1.SetActive (true);
			mCoin2.SetActive (false);
			mCoin3.SetActive (false);
			mCoin4.SetActive (false);
		} else if (mCoinRandomNumber == 2) {
			mCoin1.SetActive (false);
			mCoin2.SetActive (true);
			mCoin3.SetActive (false);
			mCoin4.SetActive (false);
		} else if (mCoinRandomNumber == 3) {
			mCoin1.SetActive (false);
			mCoin2.SetActive (false);
			mCoin3.SetActive (true);
			mCoin4.SetActive (false);
		} else {
			mCoin1.SetActive (false);
			mCoin2.SetActive (false);
			mCoin3.SetActive (false);
			mCoin4.SetActive (true);
		}

	}

	void Update () {

		switch (mCoinRandomNumber) {
		case 1:
			mCoin1.transform.Rotate (Vector3.up*500* Time.deltaTime);
			break;
		case 2:
			mCoin2.transform.Rotate (Vector3.up*500* Time.deltaTime);
			break;
		case 3:
			mCoin3.transform.Rotate (Vector3.up*500* Time.deltaTime);
			break;
		case 4:
			mCoin4.transform.Rotate (Vector3.up*500* Time.deltaTime);
			break;
		}




	
	}
}
