/*
 * Persistent singleton that connects the SDK's Facebook, screenshot and like callbacks to the
 * game's dialogs and rewards. Start subscribes its handlers to SDKManager events. Button methods
 * start a share or invite, and the matching done, cancel or error handler reads
 * GameManager.typeEventCallBack or GameManager.typeInvite to choose what to grant, then resets
 * typeEventCallBack to 1. The random-invite panel keeps the ticked friend ids in
 * listInviteFriendsRandom and their count in counterInvite, both fed by per-row toggle listeners.
 */
using System;
using System.Collections.Generic;
using com.miralio.sdkminigame;
using UnityEngine;
using UnityEngine.UI;

public class FBHolder : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake; any later copy destroys itself.
	/// </summary>
	public static FBHolder instance;

	public Image imgPowerUp;

	public Sprite[] spritePowerUp;

	private bool isBuyInShop;

	public Image imageShareFB;

	public GameObject panelShareFB;

	public InputField inputFieldShareFB;

	public Sprite texture_share;

	public Toggle toggleIncludeLink;

	/// <summary>
	/// Mirrors toggleIncludeLink through IncludeLinkGame; ShareScreenShot attaches the store link
	/// only when this is true.
	/// </summary>
	private bool isIncludeLinkGame;

	private const string LINK_CAPTION = "Play with me";

	private const string LINK_DESCRIPTION = "Very Fun! hey play with me";

	private const string URLIMAGE = "";

	public GameObject panelShareTwitter;

	public InputField textInputShareTwitter;

	private string linkShare;

	/// <summary>
	/// Facebook ids of the friends currently ticked in the random-invite panel, sent by
	/// InviteRandom.
	/// </summary>
	private List<string> listInviteFriendsRandom = new List<string>();

	/// <summary>
	/// Toggles of the rows filled by the last friend list, used by the tick-all and clear methods.
	/// </summary>
	private List<Toggle> listToggleInviteFriendsRandom = new List<Toggle>();

	public GameObject panelInviteFriendsRandom;

	public GameObject ScoreScrollListInviteRandom;

	/// <summary>
	/// Pre-built rows, one filled per returned friend, so this must hold at least as many entries
	/// as the SDK returns (GetListInviteRandom asks for 20).
	/// </summary>
	public GameObject[] _listObjItemInvite;

	/// <summary>
	/// Number of ticked friends; invite_random_done compares it against 10.
	/// </summary>
	public int counterInvite;

	public GameObject tickAll;

	private List<ItemInviteRandom> _listItemInvite = new List<ItemInviteRandom>();

	/// <summary>
	/// Tick-all state: false means the next AddAllInviteRandom ticks every row, true means it
	/// unticks them.
	/// </summary>
	private bool isClick;

	private void Awake()
	{
		// A second holder, such as one in a reloaded scene, is destroyed at once and returns
		// before it can add another toggle listener.
		if (instance)
		{
			DestroyImmediate(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		linkShare = "https://play.google.com/store/apps/details?id=com.miralio.speedypanda";
		toggleIncludeLink.onValueChanged.AddListener(IncludeLinkGame);
	}

	private void Start()
	{
		// Subscribing in Start rather than Awake lets the SDK and event singletons finish their
		// own Awake first.
		EventManager.Instance.AddListener<EventDisTickAll>(OnDisTickAll);
		SDKManager.instance.facebookManager.login_error += login_error;
		SDKManager.instance.facebookManager.invite_done += Invite_Done;
		SDKManager.instance.facebookManager.invite_cancel += Invite_Cancel;
		SDKManager.instance.facebookManager.invite_error += Invite_Error;
		SDKManager.instance.facebookManager.invite_done_10_Friends += Invite_done_10_Friends;
		SDKManager.instance.facebookManager.invite_not_enough += Invite_not_enough;
		SDKManager.instance.facebookManager.feedshare_done += feedshare_done;
		SDKManager.instance.facebookManager.feedshare_cancel += feedshare_cancel;
		SDKManager.instance.facebookManager.feedshare_error += feedshare_error;
		SDKManager.instance.supportManager.shareScreenshot_Texture += Screenshot_Texture_Done;
		SDKManager.instance.facebookManager.shareScreenshot_done += shareScreenshot_done;
		SDKManager.instance.facebookManager.shareScreenshot_error += shareScreenshot_error;
		SDKManager.instance.facebookManager.like_done += like_done;
		SDKManager.instance.facebookManager.like_error += like_error;
		SDKManager.instance.facebookManager.like_not_done += like_not_done;
		SDKManager.instance.facebookManager.invite_random_done += invite_random_done;
		SDKManager.instance.facebookManager.invite_random_cancel += invite_random_cancel;
		SDKManager.instance.facebookManager.invite_random_error += invite_random_error;
		SDKManager.instance.facebookManager.invite_random_return_list_friends_random += invite_random_return_list_friends_random;
	}

	private void OnDestroy()
	{
		EventManager.Instance.RemoveListener<EventDisTickAll>(OnDisTickAll);
		SDKManager.instance.facebookManager.login_error -= login_error;
		SDKManager.instance.facebookManager.invite_done -= Invite_Done;
		SDKManager.instance.facebookManager.invite_cancel -= Invite_Cancel;
		SDKManager.instance.facebookManager.invite_error -= Invite_Error;
		SDKManager.instance.facebookManager.invite_done_10_Friends -= Invite_done_10_Friends;
		SDKManager.instance.facebookManager.invite_not_enough -= Invite_not_enough;
		SDKManager.instance.facebookManager.feedshare_done -= feedshare_done;
		SDKManager.instance.facebookManager.feedshare_cancel -= feedshare_cancel;
		SDKManager.instance.facebookManager.feedshare_error -= feedshare_error;
		SDKManager.instance.supportManager.shareScreenshot_Texture -= Screenshot_Texture_Done;
		SDKManager.instance.facebookManager.shareScreenshot_done -= shareScreenshot_done;
		SDKManager.instance.facebookManager.shareScreenshot_error -= shareScreenshot_error;
		SDKManager.instance.facebookManager.like_done -= like_done;
		SDKManager.instance.facebookManager.like_error -= like_error;
		SDKManager.instance.facebookManager.like_not_done -= like_not_done;
	}

	private void OnDisTickAll(EventDisTickAll data)
	{
		tickAll.SetActive(false);
	}

	private void IncludeLinkGame(bool value)
	{
		isIncludeLinkGame = value;
	}

	public void login_error(string s)
	{
		Show("login_error " + s);
		DialogController.Instance.ShowDialog("Network Error!");
	}

	public void Invite_Done()
	{
	}

	public void Invite_done_10_Friends()
	{
	}

	public void Invite_not_enough()
	{
	}

	public void Invite_Cancel()
	{
		Show("Invite_Cancel");
		DialogController.Instance.ShowDialog("Invite Cancelled");
		// Drops the pending power-up choice so a later invite does not apply it.
		GameManager.Instance.typePowerUp = 0;
	}

	public void Invite_Error(string s)
	{
		DialogController.Instance.ShowDialog("Invite Error");
		GameManager.Instance.typePowerUp = 0;
		Show("Invite_Error " + s);
	}

	public void Btn_feedShareFb()
	{
		SDKManager.instance.FeedShareParameter(LINK_CAPTION, LINK_DESCRIPTION, string.Empty);
	}

	public void feedshare_done()
	{
		// The caller sets typeEventCallBack before sharing: 1 only confirms, 2 makes the share pay
		// for the character in BuyCharacterScript.idCharacter, other values just earn the
		// achievement.
		switch (GameManager.Instance.typeEventCallBack)
		{
		case 1:
			DialogController.Instance.ShowDialog("Feed Share Done");
			break;
		case 2:
			BuyCharacterScript.Instance.SubMoney(BuyCharacterScript.Instance.idCharacter, true);
			AppearOrDisObj.Instance.DisablePopUpSale();
			DialogController.Instance.ShowDialog("Buy Done");
			GameManager.Instance.typePanel = 2;
			break;
		}
		GooglePlayServicesManager.Instance.IncrementAchievement(GooglePlayServicesManager.IncrementalAchievement.SHARE_AWARD, 1);
		// Back to plain-share mode so the next share cannot repeat the purchase.
		GameManager.Instance.typeEventCallBack = 1;
	}

	public void feedshare_cancel()
	{
		Show("feedshare_cancel");
		DialogController.Instance.ShowDialog("Share Cancel");
		// Cancel and error also return to mode 1, so an abandoned paid share grants nothing later.
		GameManager.Instance.typeEventCallBack = 1;
	}

	public void feedshare_error(string s)
	{
		Show("feedshare_error " + s);
		DialogController.Instance.ShowDialog("Share Cancel");
		GameManager.Instance.typeEventCallBack = 1;
	}

	public void adsClickListener()
	{
		Show("adsClickListener");
	}

	public void adsCloseListener()
	{
		Show("adsCloseListener");
	}

	public void adsShowListener()
	{
		Show("adsShowListener");
	}

	public void adsLoadDoneListener()
	{
		Show("adsLoadDoneListener");
	}

	public void adsLoadFailListener(string message)
	{
		Show("adsLoadFailListener " + message);
	}

	public void Show(string s)
	{
	}

	public void faqLoadComplete()
	{
		Show("faqLoadComplete");
	}

	public void faqClose()
	{
		Show("faqClose");
	}

	public void faqLoadFail(string s)
	{
		Show("faqLoadFail " + s);
	}

	public void InvitedFriend()
	{
		SDKManager.instance.InviteFriends("tao moi may");
	}

	public void TakeScreen()
	{
		SDKManager.instance.TakeScreenshot();
	}

	public void Screenshot_Texture_Done(Texture2D texture)
	{
		// Uses the whole texture with its pivot at the bottom-left and 1 pixel per unit, then
		// opens the share panel so the user can add a caption.
		Rect rect = new Rect(0f, 0f, texture.width, texture.height);
		imageShareFB.sprite = Sprite.Create(texture, rect, new Vector2(0f, 0f), 1f);
		panelShareFB.SetActive(true);
	}

	public void ShowPanelShareTexture()
	{
		imageShareFB.sprite = texture_share;
		panelShareFB.SetActive(true);
	}

	public void ShareScreenShot()
	{
		// isTypeShareScreen picks the SDK's own screenshot share; otherwise the fixed
		// texture_share sprite is posted through the Facebook manager, with the caption from
		// inputFieldShareFB either way.
		if (GameManager.Instance.isTypeShareScreen)
		{
			DialogController.Instance.EnablePanelLoad(5f);
			if (isIncludeLinkGame)
			{
				SDKManager.instance.ShareScreenshot(inputFieldShareFB.text, "https://play.google.com/store/apps/details?id=com.miralio.speedypanda");
			}
			else
			{
				SDKManager.instance.ShareScreenshot(inputFieldShareFB.text, string.Empty);
			}
		}
		else
		{
			DialogController.Instance.EnablePanelLoad(5f);
			if (isIncludeLinkGame)
			{
				SDKManager.instance.facebookManager.ShareFacebookTexture(texture_share.texture, inputFieldShareFB.text, "https://play.google.com/store/apps/details?id=com.miralio.speedypanda");
			}
			else
			{
				SDKManager.instance.facebookManager.ShareFacebookTexture(texture_share.texture, inputFieldShareFB.text, string.Empty);
			}
		}
	}

	public void CloseScreenShot()
	{
		panelShareFB.SetActive(false);
	}

	public void shareScreenshot_done()
	{
		Show("shareScreenshot_done");
		panelShareFB.SetActive(false);
		// Clears the caption so the next share starts empty.
		inputFieldShareFB.text = string.Empty;
		// Besides modes 1 and 2, mode 4 only confirms and mode 5 is the daily-gift share.
		switch (GameManager.Instance.typeEventCallBack)
		{
		case 1:
			DialogController.Instance.ShowDialog("Share Done");
			break;
		case 2:
			AppearOrDisObj.Instance.DisablePopUpSale();
			DialogController.Instance.ShowDialog("Buy Done");
			BuyCharacterScript.Instance.SubMoney(BuyCharacterScript.Instance.idCharacter, true);
			GameManager.Instance.typePanel = 2;
			break;
		case 4:
			DialogController.Instance.ShowDialog("Share Done");
			break;
		case 5:
			// isShowCoin decides whether the daily gift is coins or power-ups; either one is saved
			// through HelperScript.
			if (GameManager.Instance.isShowCoin)
			{
				GameManager.Instance.MoneyGame += GameManager.Instance.numberCoinReciveDaily;
				HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
				DialogController.Instance.ShowDialog("Share successful! \nYou have " + GameManager.Instance.numberCoinReciveDaily + " coin");
			}
			else
			{
				GameManager.Instance.numberPowerUpDailyGift = 2;
				HelperScript.SetNumberPowerUpDaily(2);
				DialogController.Instance.ShowDialog("Share successful! \nYou have 2");
				imgPowerUp.gameObject.SetActive(true);
				// typePowerUpDaily counts from 1: a value of 1 shows spritePowerUp[0].
				imgPowerUp.sprite = spritePowerUp[GameManager.Instance.typePowerUpDaily - 1];
			}
			// Lets the daily-gift screens react once the reward has been stored.
			EventManager.Instance.TriggerEvent(new EventShareDailyDone());
			break;
		}
		GameManager.Instance.typeEventCallBack = 1;
		GooglePlayServicesManager.Instance.IncrementAchievement(GooglePlayServicesManager.IncrementalAchievement.SHARE_AWARD, 1);
	}

	public void shareScreenshot_error(string s)
	{
		DialogController.Instance.ShowDialog("Share Error");
		GameManager.Instance.typeEventCallBack = 1;
	}

	public void CancelShareScreenShoot()
	{
		inputFieldShareFB.text = string.Empty;
		panelShareFB.SetActive(false);
		// Resetting here leaves no paid share pending after the panel is closed.
		GameManager.Instance.typeEventCallBack = 1;
	}

	public void ClosePanelTweet()
	{
		panelShareTwitter.SetActive(false);
		GameManager.Instance.typeEventCallBack = 1;
	}

	public void like_done()
	{
	}

	public void like_error()
	{
		GameManager.Instance.isLike = false;
		DialogController.Instance.ShowDialog("Get Coin Failed");
	}

	public void like_not_done()
	{
		GameManager.Instance.isLike = false;
		DialogController.Instance.ShowDialog("Get Coin Failed");
	}

	public void follow_done()
	{
	}

	public void follow_fail()
	{
		GameManager.Instance.isLoginFollow = false;
		DialogController.Instance.ShowDialog("Get Coin Failed");
	}

	public void GetListInviteRandom()
	{
		// The friend list comes back later in invite_random_return_list_friends_random.
		SDKManager.instance.GetListInviteFriendsRandom(20);
	}

	public void InviteRandom()
	{
		// With no friend ticked nothing is sent and the panel stays open.
		if (listInviteFriendsRandom.Count < 1)
		{
			return;
		}
		SDKManager.instance.InviteFriendsRandom("play with me", listInviteFriendsRandom);
		panelInviteFriendsRandom.SetActive(false);
	}

	public void InviteRandomClose()
	{
		tickAll.SetActive(false);
		panelInviteFriendsRandom.SetActive(false);
		RemoveAllInviteRandom();
	}

	private void invite_random_done()
	{
		tickAll.SetActive(false);
		// typeInvite gives the invite's purpose: 0 only confirms, 1 buys the current character, 2
		// applies GameManager.typePowerUp and 3 grants free coins. Modes 1 to 3 need at least ten
		// ticked friends, so ticking 12 and unticking 2 (10) pays out but 9 does not.
		switch (GameManager.Instance.typeInvite)
		{
		case 0:
			DialogController.Instance.ShowDialog("Invite successful !");
			break;
		case 1:
			if (counterInvite >= 10)
			{
				BuyCharacterScript.Instance.SubMoney(BuyCharacterScript.Instance.idCharacter, true);
				AppearOrDisObj.Instance.DisablePopUpSale();
				DialogController.Instance.ShowDialog("Buy Done");
				GameManager.Instance.typePanel = 2;
			}
			else
			{
				DialogController.Instance.ShowDialog("Not enough 10 Friends");
			}
			break;
		case 2:
			if (counterInvite >= 10)
			{
				PowerUpScripts.Instance.CallBackInviteFriends(GameManager.Instance.typePowerUp);
				DialogController.Instance.ShowDialog("Upgrade Done");
				GameManager.Instance.typePowerUp = 0;
			}
			else
			{
				DialogController.Instance.ShowDialog("Not enough 10 Friends");
			}
			break;
		case 3:
			if (counterInvite >= 10)
			{
				DialogController.Instance.ShowDialog("Get Coin Done");
				// Remaining free-coin invites, kept at zero or above and stored in PlayerPrefs.
				GameManager.Instance.numberInvite--;
				if (GameManager.Instance.numberInvite <= 0)
				{
					GameManager.Instance.numberInvite = 0;
				}
				PlayerPrefs.SetInt("numberInvite", GameManager.Instance.numberInvite);
				GameManager.Instance.MoneyGame += ConstanceTag.free_coin;
				HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
				// Takes a pooled event and creates a new one when the pool returns null.
				EventSubCoin eventSubCoin = PandaController.SubCoinPool.New();
				if (eventSubCoin == null)
				{
					eventSubCoin = new EventSubCoin();
				}
				eventSubCoin.ReciveCoins(GameManager.Instance.MoneyGame);
				EventManager.Instance.TriggerEvent(eventSubCoin);
				EventManager.Instance.TriggerEvent(new GetCoinRewardDone());
				// Stores the reward time as ticks under two keys and marks the invite as checked.
				GameManager.Instance.inviteNext = 1;
				PlayerPrefs.SetInt("TimesInvite", 1);
				PlayerPrefs.SetString("InviteTIme", DateTime.Now.Ticks.ToString());
				PlayerPrefs.SetString("invitecheck", DateTime.Now.Ticks.ToString());
				GameManager.Instance.isCheckInvite = true;
			}
			else
			{
				DialogController.Instance.ShowDialog("Not enough 10 Friends");
			}
			break;
		}
		GooglePlayServicesManager.Instance.IncrementAchievement(GooglePlayServicesManager.IncrementalAchievement.INVITE_FRIENDS, 1);
		// Unticks every row so the next panel starts from zero.
		RemoveAllInviteRandom();
	}

	private void invite_random_cancel()
	{
		DialogController.Instance.ShowDialog("Invite cancel !");
		tickAll.SetActive(false);
	}

	private void invite_random_error(string s)
	{
		tickAll.SetActive(false);
		panelInviteFriendsRandom.SetActive(false);
	}

	private void invite_random_return_list_friends_random(List<UserLeaderBoard> listUser)
	{
		// Unticks the old rows while their listeners are still attached, so their ids leave
		// listInviteFriendsRandom and the count returns to zero.
		RemoveAllInviteRandom();
		// Deactivating a row that carries ItemInviteRandom removes its toggle listeners in
		// OnDisable, so a reused row does not report its id twice.
		foreach (Transform item in ScoreScrollListInviteRandom.transform)
		{
			item.gameObject.SetActive(false);
		}
		panelInviteFriendsRandom.SetActive(true);
		listInviteFriendsRandom.Clear();
		listToggleInviteFriendsRandom.Clear();
		for (int i = 0; i < listUser.Count; i++)
		{
			_listObjItemInvite[i].SetActive(true);
			ItemInviteRandom component = _listObjItemInvite[i].GetComponent<ItemInviteRandom>();
			listToggleInviteFriendsRandom.Add(component.btToggle);
			component.name.text = listUser[i].userName;
			if (listUser[i].avatar != null)
			{
				component.avatar.sprite = listUser[i].avatar;
			}
			// Copied to a local so each row's closure keeps its own friend id instead of reading
			// the shared loop index later.
			string id = listUser[i].id;
			component.btToggle.onValueChanged.AddListener(delegate(bool on)
			{
				AddToListInviteRandom(id, on);
			});
		}
	}

	/// <summary>
	/// Ticking appends the id and raises the count; unticking removes matching ids and lowers the
	/// count once per removal.
	/// </summary>
	public void AddToListInviteRandom(string id, bool status)
	{
		if (status)
		{
			listInviteFriendsRandom.Add(id);
			counterInvite++;
			return;
		}
		for (int i = 0; i < listInviteFriendsRandom.Count; i++)
		{
			if (listInviteFriendsRandom[i].Equals(id))
			{
				listInviteFriendsRandom.RemoveAt(i);
				counterInvite--;
			}
		}
	}

	public void AddAllInviteRandom()
	{
		// Setting isOn fires each row's listener, so ids enter or leave the list through
		// AddToListInviteRandom.
		if (!isClick)
		{
			tickAll.SetActive(true);
			for (int i = 0; i < listToggleInviteFriendsRandom.Count; i++)
			{
				listToggleInviteFriendsRandom[i].isOn = true;
			}
			isClick = true;
		}
		else
		{
			tickAll.SetActive(false);
			for (int j = 0; j < listToggleInviteFriendsRandom.Count; j++)
			{
				listToggleInviteFriendsRandom[j].isOn = false;
			}
			// Forces the count to zero once every row is unticked.
			counterInvite = 0;
			isClick = false;
		}
	}

	/// <summary>
	/// Same untick path as tick-all, but it always ends with no row ticked and the tick-all state
	/// cleared.
	/// </summary>
	public void RemoveAllInviteRandom()
	{
		for (int i = 0; i < listToggleInviteFriendsRandom.Count; i++)
		{
			listToggleInviteFriendsRandom[i].isOn = false;
		}
		counterInvite = 0;
		isClick = false;
	}
}
