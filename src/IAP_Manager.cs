using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;


public class IAP_Manager : MonoBehaviour 
{
	
	// Internal - Variables
	public static IAP_Manager instance;
	public Transform storeViewCam;
	private int g;
	private int c;
	private int oldG;
	private int oldC;
	public Collider[] buttons;
	public UILabel[] purchaseLabels;
	public UILabel[] menuLabels;
	public Collider buttonBack;
	public UIButton[] discountButtons;
	
	
	#if UNITY_ANDROID
	private static Dictionary<string,int> pricePoints;
	#endif
	
	private IEnumerator IncreaseCoin(int coin)
	{
		buttonBack.enabled = false;

		float timer = 0.0f;

		while (timer < 0.5f) 
		{
			float progress = timer / 0.5f;
			oldC = (int)Mathf.Lerp(oldC, coin, progress);
			menuLabels[0].text = oldC.ToString();
			yield return null;
			timer += Time.deltaTime;
		}

		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
		oldC = coin;
		menuLabels[0].text = coin.ToString ();
		buttonBack.enabled = true;
		
		CachePrefs ();
		
		
	}
	
	private IEnumerator IncreaseGem(int gem)
	{
		buttonBack.enabled = false;

		float timer = 0.0f;
		
		while (timer < 0.5f) 
		{
			float progress = timer / 0.5f;
			oldG = (int)Mathf.Lerp(oldG, gem, progress);
			menuLabels[1].text = oldG.ToString();
			yield return null;
			timer += Time.deltaTime;
		}
		
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.enemyBlock);
		oldG = gem;
		menuLabels[1].text = gem.ToString ();
		buttonBack.enabled = true;
		
		CachePrefs ();
		
	}
	
	// Use this for initialization
	void Awake() 
	{
		instance = this;
		
		#if UNITY_ANDROID
		GoogleIABManager.purchaseSucceededEvent += PurchaseSuccessful;
		GoogleIABManager.purchaseFailedEvent += PurchaseFailed;
		
		
		string[] array = new string[]{"com.fensarix.xpmultiplier10","com.fensarix.10xpdiscount","com.fensarix.xpmultiplier5","com.fensarix.coinsdb","com.fensarix.xpmultiplier2","com.fensarix.gem5","com.fensarix.coins7500","com.fensarix.coins7500discount","com.fensarix.gem500","com.fensarix.gem500discount","com.fensarix.coins750",
							  "com.fensarix.lionessmaxeddiscount","com.fensarix.lionessmaxed","com.fensarix.coins20k","com.fensarix.coins20kdiscount","com.fensarix.gem100","com.fensarix.gem20","com.fensarix.proversion","com.fensarix.coins2500","com.fensarix.coins250","com.fensarix.stingmaxeddiscount","com.fensarix.stingmaxed","com.fensarix.epicrunner",
							  "com.fensarix.coinstrp","com.fensarix.xpmultiplier3","com.fensarix.lioness","com.fensarix.sting"};
		
		GoogleIAB.queryInventory(array);
		GoogleIABManager.queryInventorySucceededEvent += CheckConsumables;
		#endif

	}
	
	
	public void CachePrefs()
	{
		#if UNITY_ANDROID
		
		oldC = PlayerPrefs.GetInt ("CoinTotal");
		oldG = PlayerPrefs.GetInt ("GemTotal");
		
		#endif
		
	}
	
	
	#if UNITY_ANDROID 
	
	private void CheckConsumables(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		
		foreach (GoogleSkuInfo sku in skus) 
		{
			if (sku != null)
			{
				GoogleIAB.consumeProduct(sku.ToString());
			}
		}
		
	}
	
	
	private void PurchaseSuccessful(GooglePurchase transaction)
	{		

		switch (transaction.productId)
		{
		case "com.fensarix.proversion":
			PlayerPrefs.SetString("ProVersion", "ProVersion");
			UIManager.instance.purchaseMessage[0].text = "Ads will no longer display and you will gain coin and XP at a faster rate!";
			PluginsManager.instance.DisableAds();
			break;
		case "com.fensarix.xpmultiplier2":
			PlayerPrefs.SetString("XPMod2", "XPMod2");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store70");
			XPManager.instance.XPMod();
			buttons[0].enabled = false;
			purchaseLabels[0].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.xpmultiplier3":
			PlayerPrefs.SetString("XPMod3", "XPMod3");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store71");
			XPManager.instance.XPMod();
			buttons[1].enabled = false;
			purchaseLabels[1].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.xpmultiplier5":
			PlayerPrefs.SetString("XPMod5", "XPMod5");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store72");
			XPManager.instance.XPMod();
			buttons[2].enabled = false;
			purchaseLabels[2].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.xpmultiplier10":
			PlayerPrefs.SetString("XPMod10", "XPMod10");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store73");
			XPManager.instance.XPMod();
			buttons[3].enabled = false;
			purchaseLabels[3].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.gem5":
			g = oldG + 5;
			PlayerPrefs.SetInt("GemTotal", g);
			CoinManager.instance.gemCount = PlayerPrefs.GetInt ("GemTotal");
			if (!UIManager.instance.UIPanels[1].activeSelf)
			{
				UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " " +  Localization.instance.Get ("store75");
				StartCoroutine("IncreaseGem", g);
			}
			else
			{
				UIManager.instance.purchaseMessage[1].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " "  + Localization.instance.Get ("store75");
			}
			GoogleIAB.consumeProduct("com.fensarix.gem5");
			break;
		case "com.fensarix.gem20":
			g = oldG + 20;
			PlayerPrefs.SetInt("GemTotal", g);
			CoinManager.instance.gemCount = PlayerPrefs.GetInt ("GemTotal");
			if (!UIManager.instance.UIPanels[1].activeSelf)
			{
				UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " "  + Localization.instance.Get ("store75");
				StartCoroutine("IncreaseGem", g);
			}
			else
			{
				UIManager.instance.purchaseMessage[1].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " "  + Localization.instance.Get ("store75");
			}
			GoogleIAB.consumeProduct("com.fensarix.gem20");
			break;
		case "com.fensarix.gem100":
			g = oldG + 100;
			PlayerPrefs.SetInt("GemTotal", g);
			CoinManager.instance.gemCount = PlayerPrefs.GetInt ("GemTotal");
			if (!UIManager.instance.UIPanels[1].activeSelf)
			{
				UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " "  + Localization.instance.Get ("store75");
				StartCoroutine("IncreaseGem", g);
			}
			else
			{
				UIManager.instance.purchaseMessage[1].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " "  + Localization.instance.Get ("store75");
			}
			GoogleIAB.consumeProduct("com.fensarix.gem100");
			break;
		case "com.fensarix.gem500":
			g = oldG + 500;
			PlayerPrefs.SetInt("GemTotal", g);
			CoinManager.instance.gemCount = PlayerPrefs.GetInt ("GemTotal");
			if (!UIManager.instance.UIPanels[1].activeSelf)
			{
				UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " "  + Localization.instance.Get ("store75");
				StartCoroutine("IncreaseGem", g);
			}
			else
			{
				UIManager.instance.purchaseMessage[1].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " "  + Localization.instance.Get ("store75");
			}
			GoogleIAB.consumeProduct("com.fensarix.gem500");
			break;
		case "com.fensarix.coins250":
			c = oldC + 250;
			PlayerPrefs.SetInt("CoinTotal", c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt ("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("CoinTotal") + " "  + Localization.instance.Get ("store76");
			StartCoroutine("IncreaseCoin", c);
			GoogleIAB.consumeProduct("com.fensarix.coins250");
			break;
		case "com.fensarix.coins750":
			c = oldC + 750;
			PlayerPrefs.SetInt("CoinTotal", c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt ("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("CoinTotal") + " "  + Localization.instance.Get ("store76");
			StartCoroutine("IncreaseCoin", c);
			GoogleIAB.consumeProduct("com.fensarix.coins750");
			break;
		case "com.fensarix.coins2500":
			c = oldC + 2500;
			PlayerPrefs.SetInt("CoinTotal", c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt ("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("CoinTotal") + " "  + Localization.instance.Get ("store76");
			StartCoroutine("IncreaseCoin", c);
			GoogleIAB.consumeProduct("com.fensarix.coins2500");
			break;
		case "com.fensarix.coins7500":
			c = oldC + 7500;
			PlayerPrefs.SetInt("CoinTotal", c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt ("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("CoinTotal") + " "  + Localization.instance.Get ("store76");
			StartCoroutine("IncreaseCoin", c);
			GoogleIAB.consumeProduct("com.fensarix.coins7500");
			break;
		case "com.fensarix.coins20k":
			c = oldC + 20000;
			PlayerPrefs.SetInt("CoinTotal", c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt ("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("CoinTotal") + " "  + Localization.instance.Get ("store76");
			StartCoroutine("IncreaseCoin", c);
			GoogleIAB.consumeProduct("com.fensarix.coins20k");
			break;
		case "com.fensarix.coinsdb":
			PlayerPrefs.SetInt("DoubleCoins", 2);
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store77");
			CoinManager.instance.CacheMultiplier();
			buttons[4].enabled = false;
			purchaseLabels[4].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.coinstrp":
			PlayerPrefs.SetInt("TripleCoins", 3);
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store78");
			CoinManager.instance.CacheMultiplier();
			buttons[5].enabled = false;
			purchaseLabels[5].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.lioness":
			PlayerPrefs.SetInt("Lioness", 1);
			PlayerPrefs.SetInt("Level_Lioness", 1);
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store79");
			buttons[6].enabled = false;
			purchaseLabels[6].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.sting":
			PlayerPrefs.SetInt("Sting", 1);
			PlayerPrefs.SetInt("Level_Sting", 1);
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store80");
			buttons[7].enabled = false;
			purchaseLabels[7].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.lionessmaxed":
			PlayerPrefs.SetString("MaxLioness", "MaxLioness");
			PlayerPrefs.SetInt("Lioness", 1);
			PlayerPrefs.SetInt("Level_Lioness", 10);
			PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
			PlayerPrefs.SetString("SwiftRunner", "SwiftRunner");
			PlayerPrefs.SetString("KingOfThieves", "KingOfThieves");
			PlayerPrefs.SetString("FavorOfGods", "FavorOfGods");
			PlayerPrefs.SetString("Faedora", "Faedora");
			PlayerPrefs.SetInt("Armor_Lioness1", 1);
			PlayerPrefs.SetInt("Armor_Lioness2", 1);
			PlayerPrefs.SetInt("Weapon1_Lioness", 1);
			PlayerPrefs.SetInt("Weapon2_Lioness", 1);
			PlayerPrefs.SetInt("Weapon3_Lioness", 1);
			PlayerPrefs.SetInt("Weapon4_Lioness", 1);
			PlayerPrefs.SetInt("Weapon5_Lioness", 1);
			PlayerPrefs.SetFloat("Experience_Lioness", 0.0f);
			XPManager.instance.CachePlayerLevel();
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store81");
			buttons[6].enabled = false;
			buttons[8].enabled = false;
			purchaseLabels[6].text = Localization.instance.Get ("store62");
			purchaseLabels[8].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.stingmaxed":
			PlayerPrefs.SetString("MaxSting", "MaxSting");
			PlayerPrefs.SetInt("Sting", 1);
			PlayerPrefs.SetInt("Level_Sting", 10);
			PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
			PlayerPrefs.SetString("SwiftRunner", "SwiftRunner");
			PlayerPrefs.SetString("KingOfThieves", "KingOfThieves");
			PlayerPrefs.SetString("FavorOfGods", "FavorOfGods");
			PlayerPrefs.SetString("Faedora", "Faedora");
			PlayerPrefs.SetInt("Armor_Sting1", 1);
			PlayerPrefs.SetInt("Armor_Sting2", 1);
			PlayerPrefs.SetInt("Weapon1_Sting", 1);
			PlayerPrefs.SetInt("Weapon2_Sting", 1);
			PlayerPrefs.SetInt("Weapon3_Sting", 1);
			PlayerPrefs.SetInt("Weapon4_Sting", 1);
			PlayerPrefs.SetInt("Weapon5_Sting", 1);
			PlayerPrefs.SetFloat("Experience_Sting", 0.0f);
			XPManager.instance.CachePlayerLevel();
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store82");
			buttons[7].enabled = false;
			buttons[9].enabled = false;
			purchaseLabels[7].text = Localization.instance.Get ("store62");
			purchaseLabels[9].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.epicrunner":
			PlayerPrefs.SetString("EpicRunner", "EpicRunner");
			PlayerPrefs.SetInt("Sting", 1);
			PlayerPrefs.SetInt("Level_Sting", 10);
			PlayerPrefs.SetInt("Lioness", 1);
			PlayerPrefs.SetInt("Level_Lioness", 10);
			PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
			PlayerPrefs.SetString("SwiftRunner", "SwiftRunner");
			PlayerPrefs.SetString("KingOfThieves", "KingOfThieves");
			PlayerPrefs.SetString("FavorOfGods", "FavorOfGods");
			PlayerPrefs.SetString("Faedora", "Faedora");
			PlayerPrefs.SetInt("Armor_Sting1", 1);
			PlayerPrefs.SetInt("Armor_Sting2", 1);
			PlayerPrefs.SetInt("Armor_Lioness1", 1);
			PlayerPrefs.SetInt("Armor_Lioness2", 1);
			PlayerPrefs.SetInt("Weapon1_Sting", 1);
			PlayerPrefs.SetInt("Weapon2_Sting", 1);
			PlayerPrefs.SetInt("Weapon3_Sting", 1);
			PlayerPrefs.SetInt("Weapon4_Sting", 1);
			PlayerPrefs.SetInt("Weapon5_Sting", 1);
			PlayerPrefs.SetInt("Weapon1_Lioness", 1);
			PlayerPrefs.SetInt("Weapon2_Lioness", 1);
			PlayerPrefs.SetInt("Weapon3_Lioness", 1);
			PlayerPrefs.SetInt("Weapon4_Lioness", 1);
			PlayerPrefs.SetInt("Weapon5_Lioness", 1);
			PlayerPrefs.SetFloat("Experience_Sting", 0.0f);
			PlayerPrefs.SetFloat("Experience_Lioness", 0.0f);
			XPManager.instance.CachePlayerLevel();
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store83");
			buttons[6].enabled = false;
			buttons[7].enabled = false;
			buttons[10].enabled = false;
			purchaseLabels[6].text = Localization.instance.Get ("store62");
			purchaseLabels[7].text = Localization.instance.Get ("store62");
			purchaseLabels[10].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.10xpdiscount":
			PlayerPrefs.SetString("XPMod10", "XPMod10");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store73");
			XPManager.instance.XPMod();
			buttons[3].enabled = false;
			purchaseLabels[3].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.gem500discount":
			g = oldG + 500;
			PlayerPrefs.SetInt("GemTotal", g);
			CoinManager.instance.gemCount = PlayerPrefs.GetInt ("GemTotal");
			if (!UIManager.instance.UIPanels[1].activeSelf)
			{
				UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " "  + Localization.instance.Get ("store75");
				StartCoroutine("IncreaseGem", g);
			}
			else
			{
				UIManager.instance.purchaseMessage[1].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("GemTotal") + " "  + Localization.instance.Get ("store75");
			}
			GoogleIAB.consumeProduct("com.fensarix.gem500discount");
			break;
		case "com.fensarix.coins7500discount":
			c = oldC + 7500;
			PlayerPrefs.SetInt("CoinTotal", c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt ("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("CoinTotal") + " "  + Localization.instance.Get ("store76");
			StartCoroutine("IncreaseCoin", c);
			GoogleIAB.consumeProduct("com.fensarix.coins7500discount");
			break;
		case "com.fensarix.coins20kdiscount":
			c = oldC + 20000;
			PlayerPrefs.SetInt("CoinTotal", c);
			CoinManager.instance.coinTotal = PlayerPrefs.GetInt ("CoinTotal");
			UIManager.instance.purchaseMessage[0].text = "" + Localization.instance.Get ("store74") + " " + PlayerPrefs.GetInt ("CoinTotal") + " "  + Localization.instance.Get ("store76");
			StartCoroutine("IncreaseCoin", c);
			GoogleIAB.consumeProduct("com.fensarix.coins20kdiscount");
			break;
		case "com.fensarix.stingmaxeddiscount":
			PlayerPrefs.SetString("MaxSting", "MaxSting");
			PlayerPrefs.SetInt("Sting", 1);
			PlayerPrefs.SetInt("Level_Sting", 10);
			PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
			PlayerPrefs.SetString("SwiftRunner", "SwiftRunner");
			PlayerPrefs.SetString("KingOfThieves", "KingOfThieves");
			PlayerPrefs.SetString("FavorOfGods", "FavorOfGods");
			PlayerPrefs.SetString("Faedora", "Faedora");
			PlayerPrefs.SetInt("Armor_Sting1", 1);
			PlayerPrefs.SetInt("Armor_Sting2", 1);
			PlayerPrefs.SetInt("Weapon1_Sting", 1);
			PlayerPrefs.SetInt("Weapon2_Sting", 1);
			PlayerPrefs.SetInt("Weapon3_Sting", 1);
			PlayerPrefs.SetInt("Weapon4_Sting", 1);
			PlayerPrefs.SetInt("Weapon5_Sting", 1);
			PlayerPrefs.SetFloat("Experience_Sting", 0.0f);
			XPManager.instance.CachePlayerLevel();
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store82");
			buttons[7].enabled = false;
			buttons[9].enabled = false;
			purchaseLabels[7].text = Localization.instance.Get ("store62");
			purchaseLabels[9].text = Localization.instance.Get ("store62");
			break;
		case "com.fensarix.lionessmaxeddiscount":
			PlayerPrefs.SetString("MaxLioness", "MaxLioness");
			PlayerPrefs.SetInt("Lioness", 1);
			PlayerPrefs.SetInt("Level_Lioness", 10);
			PlayerPrefs.SetString("FrenziedBlade", "FrenziedBlade");
			PlayerPrefs.SetString("SwiftRunner", "SwiftRunner");
			PlayerPrefs.SetString("KingOfThieves", "KingOfThieves");
			PlayerPrefs.SetString("FavorOfGods", "FavorOfGods");
			PlayerPrefs.SetString("Faedora", "Faedora");
			PlayerPrefs.SetInt("Armor_Lioness1", 1);
			PlayerPrefs.SetInt("Armor_Lioness2", 1);
			PlayerPrefs.SetInt("Weapon1_Lioness", 1);
			PlayerPrefs.SetInt("Weapon2_Lioness", 1);
			PlayerPrefs.SetInt("Weapon3_Lioness", 1);
			PlayerPrefs.SetInt("Weapon4_Lioness", 1);
			PlayerPrefs.SetInt("Weapon5_Lioness", 1);
			PlayerPrefs.SetFloat("Experience_Lioness", 0.0f);
			XPManager.instance.CachePlayerLevel();
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store81");
			buttons[6].enabled = false;
			buttons[8].enabled = false;
			purchaseLabels[6].text = Localization.instance.Get ("store62");
			purchaseLabels[8].text = Localization.instance.Get ("store62");
			break;
		}		
		
		if (!UIManager.instance.UIPanels[1].activeSelf)
		{
			if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
			{
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4398.0f, storeViewCam.localPosition.z);	
			}
			else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640)
			{
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4407.0f, storeViewCam.localPosition.z);	
			}
			
			UIManager.instance.storeAssets[2].gameObject.SetActive(true);
			UIManager.instance.storeAssets[0].gameObject.SetActive(false);
			UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store84");
		}
		
		AudioSound.instance.GetComponent<AudioSource>().PlayOneShot(AudioSound.instance.levelUp);
		
	}
	
	
	public void PurchaseFailed(string error,int response)
	{
		
		if (!UIManager.instance.UIPanels[1].activeSelf)
		{
			if (UIManager.instance.is1136x640 || UIManager.instance.is600x1024 || UIManager.instance.is1200x1920 || UIManager.instance.is480x800 || UIManager.instance.is720x1280)
			{
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4398.0f, storeViewCam.localPosition.z);	
			}
			else if (UIManager.instance.is1024x768 || UIManager.instance.is960x640)
			{
				storeViewCam.localPosition = new Vector3(storeViewCam.localPosition.x, 4407.0f, storeViewCam.localPosition.z);	
			}
			
			UIManager.instance.purchaseTitle[0].text = Localization.instance.Get("store85");
			UIManager.instance.purchaseMessage[0].text = Localization.instance.Get("store69");
			UIManager.instance.storeAssets[2].gameObject.SetActive(true);
			UIManager.instance.storeAssets[0].gameObject.SetActive(false);
		}
		
	}
	

	
	#endif
	

	
	public void SetDiscountButtonsInactive()
	{
		if (PlayerPrefs.HasKey ("XPMod10"))
		{
			discountButtons[0].GetComponent<BoxCollider>().enabled = false;	
		}
		
		if (PlayerPrefs.HasKey ("MaxSting"))
		{
			discountButtons[1].GetComponent<BoxCollider>().enabled = false;	
		}
		
		if (PlayerPrefs.HasKey ("MaxLioness"))
		{
			discountButtons[2].GetComponent<BoxCollider>().enabled = false;	
		}
	}
	

	
}
