/*
 * Drives the menu and skin-shop UI as a scene singleton. Awake sets instance, calls
 * ShopIcon.WriteInAssignment and scales the shop grids; Start then adds a ShopIcon to every shop
 * child and fills it from ShopIcon.iconDic under keys 1000+i for player skins, 2000+i for tree
 * skins and 3000+i for ground skins. GetShopIcon must run after ObtainSkinList, because
 * ConfirmTheStore reads those added components to set each category button's New badge and
 * current-skin image. Picking an unlocked skin stores its index in a GameController static and in
 * PlayerPrefs, then scrolls the list. Coroutines animate the praise text, the list scrolling and a
 * queue of unlock pop-ups held in ShopIcon.unlocklist.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIController : MonoBehaviour {

	public Button stopButton;

	public Button playerSkinButton;
	public Button treeSkinButton;
	public Button theGroundSkinButton;
	public Button muteButton;
	public Button shakeButton;
	public Button captionButton;
	/// <summary>
	/// Controls whether the mute, shake and caption buttons are shown; switchSettingUp toggles it,
	/// and Evaluate, Share, Rank and Achievement force it back to false.
	/// </summary>
	public bool settingupswitch = false;
	/// <summary>
	/// Update sets this true once timeSinceLoad reaches 0.1 seconds, and nothing in this class sets
	/// it back to false.
	/// </summary>
	public bool rdStartGame = false;
	public Text maxfractionText;
	public Text fractionText;
	public Text plusText;
	/*
	 * Flight Master 飞行大师
	 * Exquisite       精彩极了
	 * Royal Pilot     皇家飞行员
	 * Unstoppable     无法阻挡
	 * Sky Is Yours    天空是你的
	 * King Of Sky     天空之王
	 * */
	public Text praiseUI;
	string _changePraise;
	/// <summary>
	/// A write-only property. Assigning a value sets the praise text and restarts the
	/// grow-and-shrink animation from font size 1.
	/// </summary>
	private string changePraise
	{
		set
		{
			if(value != _changePraise)
			{
				praiseUI.text = value;
				// Stops the previous animation first, so that only one coroutine changes fontSize
				// at a time.
				if(praiseRoutine != null)
				{
					StopCoroutine(praiseRoutine);
				}
				praiseRoutine = IEchangePraise();
				StartCoroutine(praiseRoutine);
			}
		}
	}
	/// <summary>
	/// Keeps the running enumerator so the changePraise setter can stop it.
	/// </summary>
	IEnumerator praiseRoutine;

	/// <summary>
	/// 赞扬特效
	/// </summary>
	/// <returns>The change praise.</returns>
	IEnumerator IEchangePraise()
	{
		// index grows by 4 each frame and the loop ends at 200, so the effect lasts 50 frames.
		// Worked trace: fontSize goes 1, 9, 17 and so on up to 73, then 81 on the tenth frame. The
		// next frame sees 81 is not below 75 and switches to shrinking, which gives 77, 73 and 69.
		// It then holds at 69 until the effect ends.
		int index = 0;
		bool growing = true;
		praiseUI.gameObject.SetActive(true);
		praiseUI.fontSize = 1;
		while(true)
		{
			index+=4;
			if(growing)
			{
				if(praiseUI.fontSize < 75)
				{
					praiseUI.fontSize += 8;
				}
				else
				{
					growing = false;
				}
			}
			else
			{
				// Shrinking stops at the first size not above 70, so the text settles just below
				// the growth cap.
				if(praiseUI.fontSize > 70)
				{
					praiseUI.fontSize -= 4;
				}
			}
			if(index>=200)
			{
				praiseUI.fontSize = 1;
				praiseUI.gameObject.SetActive(false);
				break;
			}
			// Waits one frame between steps.
			yield return 0;
		}
	}
	public Text unlockingInstructions;
	public Text overText;

	public Transform stopWindos;
	public Transform StartWindos;
	public Transform ShopWindos;
	public Transform changePlayer;
	public Transform changeTree;
	public Transform changeTheGround;
	public Transform overWindows;
	public Transform unlockWindows;
	public Transform ExitWindows;
	public Transform ResurrectionWindows;
	public Image restartWondows;

	/// <summary>
	/// Index 0 is the player grid, 1 the tree grid and 2 the ground grid, matching how
	/// ChangePlayer, ChangeTree and ChangeTheGround read it.
	/// </summary>
	public GridLayoutGroup[] skinWindows = new GridLayoutGroup[3];

	/// <summary>
	/// Set in Awake, so the most recent UIController to wake is the one other code reaches.
	/// </summary>
	public static UIController instance;

	/// <summary>
	/// These three lists only receive the shop children added in ObtainSkinList.
	/// </summary>
	private List<Transform> playshoplist = new List<Transform>();
	private List<Transform> treeshoplist = new List<Transform>();
	private List<Transform> theGroundshoplist = new List<Transform>();

	void Awake(){
		instance = this;
		// Runs in Awake so that it comes before ObtainSkinList in Start reads ShopIcon.iconDic.
		ShopIcon.WriteInAssignment ();
		AdjustmentUIRatio ();
	}

	void Start () {
		// Needs GameController.instance to be assigned before this Start runs.
		maxfractionText.text = "best:" + GameController.instance.score;
		ObtainSkinList ();
		GetShopIcon ();
	}
	/// <summary>
	/// A static field keeps its value across scene reloads, such as the one CloseShop triggers,
	/// unless other code resets it.
	/// </summary>
	public static float timeSinceLoad = 0;
	void Update(){
		timeSinceLoad += Time.deltaTime;
		if (timeSinceLoad >=0.1f) {
			rdStartGame = true;
		}
	}
	/// <summary>
	/// Runs after ObtainSkinList, because ConfirmTheStore looks up the ShopIcon components that
	/// ObtainSkinList adds.
	/// </summary>
	void GetShopIcon(){
		foreach (ShopIcon item in ShopIcon.iconlist) {
			item.SetData ();
		}
		UnlockWindows ();
		ConfirmTheStore ();
		// Tints the restart overlay to the colour of the first TheGround instance, with alpha 0 so
		// it starts invisible.
		Color groundColor = TheGround.instancearray [0].GetComponent<SpriteRenderer> ().material.color;
		restartWondows.color = new Color (groundColor.r, groundColor.g, groundColor.b, 0);
		// Hides the tree and ground panes and then the whole shop, which leaves the player pane as
		// the one that shows when the shop opens.
		ShopWindos.FindChild ("Change Tree").gameObject.SetActive (false);
		ShopWindos.FindChild ("Change TheGround").gameObject.SetActive(false);
		ShopWindos.gameObject.SetActive (false);
	}

	/// <summary>
	/// Scales the grid sizes from a 480-pixel reference width using integer arithmetic. For
	/// example, at width 720 the cell is 150, the spacing 60 and the grid width 840. At width 500
	/// the cell is 50000/480, which truncates to 104.
	/// </summary>
	void AdjustmentUIRatio(){
		for (int i = 0; i < skinWindows.Length; i++) {
			skinWindows [i].cellSize = new Vector2 (100 * Screen.width / 480, 100 * Screen.width / 480);
			skinWindows [i].spacing = new Vector2 (40 * Screen.width / 480, 0);
			skinWindows [i].GetComponent<RectTransform> ().sizeDelta = new Vector3 (560 * Screen.width / 480, 0, 0);
		}
	}

	/// <summary>
	/// Gets the skin list.
	/// </summary>
	public void ObtainSkinList ()
	{
		//玩家皮肤
		int count = transform.FindChild ("ShopWindos").FindChild ("Change Play").FindChild ("Viewport").FindChild ("Content").childCount;
		// Each player-skin child gets a fresh ShopIcon keyed 1000+i, so iconDic needs an entry for
		// every child index.
		for (int i = 0; i < count; i++) {
			ShopIcon tempSI = transform.FindChild ("ShopWindos").FindChild ("Change Play").FindChild ("Viewport").FindChild ("Content").GetChild (i).gameObject.AddComponent<ShopIcon> ();
			tempSI.iconNum = 1000 + i;
			tempSI.landNum = ShopIcon.iconDic [1000 + i].landNum;
			tempSI.score = ShopIcon.iconDic [1000 + i].score;
			tempSI.watchAds = ShopIcon.iconDic [1000 + i].watchAds;
			tempSI.playcount = ShopIcon.iconDic [1000 + i].playcount;
			tempSI.throughtree = ShopIcon.iconDic [1000 + i].throughtree;
			// Starts as locked; ChangePlayer applies a skin only when this flag is true.
			tempSI.whetherToUnlock = false;
			// unlockingcondition is read from the component just added, before SetData runs on it
			// in GetShopIcon.
			tempSI.myExplain = ShopIcon.iconDic [1000 + i].explain + "\n\n" + tempSI.unlockingcondition;
			playshoplist.Add (transform.FindChild ("ShopWindos").FindChild ("Change Play").FindChild ("Viewport").FindChild ("Content").GetChild (i));

		}
		//树木皮肤
		count = transform.FindChild ("ShopWindos").FindChild ("Change Tree").FindChild ("Viewport").FindChild ("Content").childCount;
		// Same setup for tree skins, using keys 2000+i.
		for (int i = 0; i < count; i++) {
			ShopIcon tempSI = transform.FindChild ("ShopWindos").FindChild ("Change Tree").FindChild ("Viewport").FindChild ("Content").GetChild (i).gameObject.AddComponent<ShopIcon> ();
			tempSI.iconNum = 2000 + i;
			tempSI.landNum = ShopIcon.iconDic [2000 + i].landNum;
			tempSI.score = ShopIcon.iconDic [2000 + i].score;
			tempSI.watchAds = ShopIcon.iconDic [2000 + i].watchAds;
			tempSI.playcount = ShopIcon.iconDic [2000 + i].playcount;
			tempSI.throughtree = ShopIcon.iconDic [2000 + i].throughtree;
			tempSI.whetherToUnlock = false;
			tempSI.myExplain = ShopIcon.iconDic [2000 + i].explain + "\n\n" + tempSI.unlockingcondition;
			treeshoplist.Add (transform.FindChild ("ShopWindos").FindChild ("Change Tree").FindChild ("Viewport").FindChild ("Content").GetChild (i));
		}
		//地表皮肤
		count = transform.FindChild ("ShopWindos").FindChild ("Change TheGround").FindChild ("Viewport").FindChild ("Content").childCount;
		// Same setup for ground skins, using keys 3000+i.
		for (int i = 0; i < count; i++) {
			ShopIcon tempSI = transform.FindChild ("ShopWindos").FindChild ("Change TheGround").FindChild ("Viewport").FindChild ("Content").GetChild (i).gameObject.AddComponent<ShopIcon> ();
			tempSI.iconNum = 3000 + i;
			tempSI.landNum = ShopIcon.iconDic [3000 + i].landNum;
			tempSI.score = ShopIcon.iconDic [3000 + i].score;
			tempSI.watchAds = ShopIcon.iconDic [3000 + i].watchAds;
			tempSI.playcount = ShopIcon.iconDic [3000 + i].playcount;
			tempSI.throughtree = ShopIcon.iconDic [3000 + i].throughtree;
			tempSI.whetherToUnlock = false;
			tempSI.myExplain = ShopIcon.iconDic [3000 + i].explain + "\n\n" + tempSI.unlockingcondition;
			theGroundshoplist.Add (transform.FindChild ("ShopWindos").FindChild ("Change TheGround").FindChild ("Viewport").FindChild ("Content").GetChild (i));
		}

	}

	/// <summary>
	/// 开启商店界面
	/// </summary>
	public void OpenShop(){
		// Hides the score text, the player and the start window so that only the shop shows.
		fractionText.gameObject.SetActive (false);
		Player.instance.gameObject.SetActive (false);
		StartWindos.gameObject.SetActive (false);
		ShopWindos.gameObject.SetActive (true);
	}

	/// <summary>
	/// 确认商店
	/// </summary>
	internal void ConfirmTheStore(){
		// Each flag stays true unless a New icon is found in its list; if it stays true, that
		// button's badge is made fully transparent.
		bool noNewPlayer = true;
		bool noNewTree = true;
		bool noNewTheGround = true;
		// The first New icon shows the badge and ends the loop. The Object image is updated only
		// for an InUse icon met before that point. For example, with icon 0 New and icon 1 InUse,
		// the Object image is not changed by this call.
		for (int i = 0; i < transform.FindChild ("ShopWindos").FindChild ("Change Play").FindChild ("Viewport").FindChild ("Content").childCount; i++) {
			if (transform.FindChild ("ShopWindos").FindChild ("Change Play").FindChild ("Viewport").FindChild ("Content").GetChild (i).gameObject.GetComponent<ShopIcon> ().iconstate == IconState.New) {
				playerSkinButton.transform.FindChild ("State").GetComponent<Image> ().sprite = ResManage.iconstate [2];
				playerSkinButton.transform.FindChild ("State").GetComponent<Image> ().color = new Color (1, 1, 1, 1);
				noNewPlayer = false;
				break;
			} else if (transform.FindChild ("ShopWindos").FindChild ("Change Play").FindChild ("Viewport").FindChild ("Content").GetChild (i).gameObject.GetComponent<ShopIcon> ().iconstate == IconState.InUse) {
				playerSkinButton.transform.FindChild ("Object").GetComponent<Image> ().sprite = ResManage.playerSprite [i];
			}
		}
		if (noNewPlayer) {
			playerSkinButton.transform.FindChild ("State").GetComponent<Image> ().sprite = ResManage.iconstate [2];
			playerSkinButton.transform.FindChild ("State").GetComponent<Image> ().color = new Color (0, 0, 0, 0);
		}
		for (int i = 0; i < transform.FindChild ("ShopWindos").FindChild ("Change Tree").FindChild ("Viewport").FindChild ("Content").childCount; i++) {
			if (transform.FindChild ("ShopWindos").FindChild ("Change Tree").FindChild ("Viewport").FindChild ("Content").GetChild (i).gameObject.GetComponent<ShopIcon> ().iconstate == IconState.New) {
				treeSkinButton.transform.FindChild ("State").GetComponent<Image> ().sprite = ResManage.iconstate [2];
				treeSkinButton.transform.FindChild ("State").GetComponent<Image> ().color = new Color (1, 1, 1, 1);
				noNewTree= false;
				break;
			} else if (transform.FindChild ("ShopWindos").FindChild ("Change Tree").FindChild ("Viewport").FindChild ("Content").GetChild (i).gameObject.GetComponent<ShopIcon> ().iconstate == IconState.InUse) {
				treeSkinButton.transform.FindChild ("Object").GetComponent<Image> ().sprite = ResManage.treeSprite [i];
			}
		}
		if (noNewTree) {
			treeSkinButton.transform.FindChild ("State").GetComponent<Image> ().sprite = null;
			treeSkinButton.transform.FindChild ("State").GetComponent<Image> ().color = new Color (0, 0, 0, 0);
		}
		for (int i = 0; i < transform.FindChild ("ShopWindos").FindChild ("Change TheGround").FindChild ("Viewport").FindChild ("Content").childCount; i++) {
			if (transform.FindChild ("ShopWindos").FindChild ("Change TheGround").FindChild ("Viewport").FindChild ("Content").GetChild (i).gameObject.GetComponent<ShopIcon> ().iconstate == IconState.New) {
				theGroundSkinButton.transform.FindChild ("State").GetComponent<Image> ().sprite = ResManage.iconstate [2];
				theGroundSkinButton.transform.FindChild ("State").GetComponent<Image> ().color = new Color (1, 1, 1, 1);
				noNewTheGround = false;
				break;
			} else if (transform.FindChild ("ShopWindos").FindChild ("Change TheGround").FindChild ("Viewport").FindChild ("Content").GetChild (i).gameObject.GetComponent<ShopIcon> ().iconstate == IconState.InUse) {
				theGroundSkinButton.transform.FindChild ("Object").GetComponent<Image> ().sprite = ResManage.theGroundSprite [i];
			}
		}
		if (noNewTheGround) {
			theGroundSkinButton.transform.FindChild ("State").GetComponent<Image> ().sprite = null;
			theGroundSkinButton.transform.FindChild ("State").GetComponent<Image> ().color = new Color (0, 0, 0, 0);
		}
	}

	/// <summary>
	/// Closes the shop.
	/// </summary>
	public void CloseShop(){
		// ShopIcon.iconlist is static and survives the reload, so it is emptied first; otherwise
		// the next GetShopIcon pass would also visit icons from the discarded scene.
		ShopIcon.iconlist.Clear ();
		GameController.instance.ReloadTheScene ();
	}
	/// <summary>
	/// 打开更换玩家界面
	/// </summary>
	public void OpenChangePlayerWindows () {
		// The button of the visible pane gets shopsprite[1] and the other two get shopsprite[0].
		// The two methods below follow the same pattern.
		changePlayer.gameObject.SetActive(true);
		changeTree.gameObject.SetActive(false);
		changeTheGround.gameObject.SetActive(false);
		playerSkinButton.GetComponent<Image> ().sprite = ResManage.shopsprite [1];
		treeSkinButton.GetComponent<Image> ().sprite = ResManage.shopsprite [0];
		theGroundSkinButton.GetComponent<Image> ().sprite = ResManage.shopsprite [0];
	}
	/// <summary>
	/// 打开更换树皮肤界面
	/// </summary>
	public void OpenChangeTreeWindows () {
		changePlayer.gameObject.SetActive(false);
		changeTree.gameObject.SetActive(true);
		changeTheGround.gameObject.SetActive(false);
		playerSkinButton.GetComponent<Image> ().sprite = ResManage.shopsprite [0];
		treeSkinButton.GetComponent<Image> ().sprite = ResManage.shopsprite [1];
		theGroundSkinButton.GetComponent<Image> ().sprite = ResManage.shopsprite [0];
	}
	/// <summary>
	/// 打开更换地板皮肤界面
	/// </summary>
	public void OpenChangeTheGroundWindows () {
		changePlayer.gameObject.SetActive(false);
		changeTree.gameObject.SetActive(false);
		changeTheGround.gameObject.SetActive(true);
		playerSkinButton.GetComponent<Image> ().sprite = ResManage.shopsprite [0];
		treeSkinButton.GetComponent<Image> ().sprite = ResManage.shopsprite [0];
		theGroundSkinButton.GetComponent<Image> ().sprite = ResManage.shopsprite [1];
	}
	/// <summary>
	/// 改变玩家
	/// </summary>
	/// <param name="index">index</param>
	public void ChangePlayer (int index) {
		RectTransform content = transform.FindChild ("ShopWindos").FindChild ("Change Play").FindChild ("Viewport").FindChild ("Content").GetComponent<RectTransform> ();
		// A locked skin is not applied, but the list still scrolls to it.
		if (content.GetChild (index).GetComponent<ShopIcon> ().whetherToUnlock) {
			GameController.playerMaterialNumber = index;
			// Saved both in a GameController static for the current run and in PlayerPrefs under a
			// fixed key for later sessions.
			PlayerPrefs.SetInt ("playerMaterialNumber", index);
			content.GetChild (index).GetComponent<ShopIcon> ().iconstate = IconState.InUse;
			for (int i = 0; i < content.transform.childCount; i++) {
				ShopIcon si = content.transform.GetChild (i).GetComponent<ShopIcon> ();
				// iconNum % 1000 gives back the child index, for example 1003 gives 3. Icons
				// marked New keep their state so their badge stays.
				if (si.iconNum % 1000 != index && si.iconstate != IconState.New) {
					si.iconstate = IconState.NotUsed;
				}
			}
			transform.FindChild ("ShopWindos").FindChild ("Selection Player").FindChild ("Object").GetComponent<Image> ().sprite = ResManage.playerSprite [index];
		}
		// Scrolls by a quarter of the grid width per index. With a grid width of 840, index 2
		// targets an offset of 420.
		StartCoroutine (IEMoveShop (content,skinWindows[0].GetComponent<RectTransform>().sizeDelta.x / 4 * index));
	}

	/// <summary>
	/// Changes the tree.
	/// </summary>
	/// <param name="index">Index.</param>
	public void ChangeTree (int index) {
		RectTransform content = transform.FindChild ("ShopWindos").FindChild ("Change Tree").FindChild ("Viewport").FindChild ("Content").GetComponent<RectTransform> ();
		if (content.GetChild (index).GetComponent<ShopIcon> ().whetherToUnlock) {
			GameController.treeSpriteNumber = index;
			PlayerPrefs.SetInt ("treeSpriteNumber", index);
			content.GetChild (index).GetComponent<ShopIcon> ().iconstate = IconState.InUse;
			for (int i = 0; i < content.transform.childCount; i++) {
				ShopIcon si = content.transform.GetChild (i).GetComponent<ShopIcon> ();
				if (si.iconNum % 1000 != index && si.iconstate != IconState.New) {
					si.iconstate = IconState.NotUsed;
				}
			}
			transform.FindChild ("ShopWindos").FindChild ("Selection Tree").FindChild ("Object").GetComponent<Image> ().sprite = ResManage.treeSprite [index];
		}
		// Same selection flow as ChangePlayer, but for tree skins, stored under treeSpriteNumber.
		StartCoroutine (IEMoveShop (content,skinWindows[1].GetComponent<RectTransform>().sizeDelta.x / 4 * index));
	}

	/// <summary>
	/// Changes the the ground.
	/// </summary>
	/// <param name="index">Index.</param>
	public void ChangeTheGround (int index) {
		RectTransform content = transform.FindChild ("ShopWindos").FindChild ("Change TheGround").FindChild ("Viewport").FindChild ("Content").GetComponent<RectTransform> ();
		if (content.GetChild (index).GetComponent<ShopIcon> ().whetherToUnlock) {
			GameController.theGroundMaterialNumber = index;
			PlayerPrefs.SetInt ("theGroundMaterialNumber", index);
			content.GetChild (index).GetComponent<ShopIcon> ().iconstate = IconState.InUse;
			for (int i = 0; i < content.transform.childCount; i++) {
				ShopIcon si = content.transform.GetChild (i).GetComponent<ShopIcon> ();
				if (si.iconNum % 1000 != index && si.iconstate != IconState.New) {
					si.iconstate = IconState.NotUsed;
				}
			}
			transform.FindChild ("ShopWindos").FindChild ("Selection TheGround").FindChild ("Object").GetComponent<Image> ().sprite = ResManage.theGroundSprite [index];

			// Also tints the restart overlay to the chosen ground material, with alpha 0 as in
			// GetShopIcon.
			Color groundColor = ResManage.theGroundMaterial [index].color;
			restartWondows.color = new Color (groundColor.r, groundColor.g, groundColor.b, 0);
		}
		StartCoroutine (IEMoveShop (content,skinWindows[2].GetComponent<RectTransform>().sizeDelta.x / 4 * index));
	}

	/// <summary>
	/// Moves content in 10 equal steps over 10 frames, so that x ends at -movepos. Worked example:
	/// with x = 100 and movepos = 420, each step is -52 and x finishes at -420. The yield comes
	/// before each move, so the first step happens one frame after the call.
	/// </summary>
	IEnumerator IEMoveShop(RectTransform content,float movepos)
	{
		int index = 0;
		float movedir = -(content.position.x + movepos) / 10;
		while(true)
		{
			index++;
			yield return 0;
			content.position = content.position + new Vector3 (movedir,0);
			if(index == 10)
			{
				break;
			}
		}
	}

	/// <summary>
	/// 拉踩
	/// </summary>
	internal void Praise(){
		// Unity's integer Random.Range excludes its upper bound, so cases 0 to 5 are the only
		// results and the default branch does not run.
		switch (Random.Range (0, 6)) {
		case 0:
			changePraise = "Flight Master";
			break;
		case 1:
			changePraise = "Exquisite";
			break;
		case 2:
			changePraise = "Royal Pilot";
			break;
		case 3:
			changePraise = "Unstoppable";
			break;
		case 4:
			changePraise = "Sky Is Yours";
			break;
		case 5:
			changePraise = "King Of Sky";
			break;
		default:
			break;
		}
	}
	internal void UnlockWindows()
	{
		// Starts the pop-up chain only when there are queued unlocks.
		if(ShopIcon.unlocklist.Count != 0)
		{
			StartCoroutine ("IEUnlockWindows");
		}
	}
	IEnumerator IEUnlockWindows(){
		unlockWindows.gameObject.SetActive (true);
		// Records the resting position, then lifts the window by 64 units so it can slide back
		// down.
		Vector3 pos = unlockWindows.GetComponent<RectTransform> ().position;
		unlockWindows.GetComponent<RectTransform> ().position += Vector3.up * 64f;

		int iconNum = ShopIcon.unlocklist [0].iconNum;
		// Removing the entry before showing it means each unlock is shown once.
		ShopIcon.unlocklist.RemoveAt (0);
		// iconNum 2005 gives skinIndex 5 and group 2000, which selects the tree sprites.
		int skinIndex = iconNum % 1000;
		int group = iconNum - skinIndex;
		switch (group) {
		case 1000:
			unlockWindows.FindChild ("Icon").GetComponent<Image>().sprite = ResManage.playerSprite [skinIndex];
			break;
		case 2000:
			unlockWindows.FindChild ("Icon").GetComponent<Image>().sprite = ResManage.treeSprite [skinIndex];
			break;
		case 3000:
			unlockWindows.FindChild ("Icon").GetComponent<Image>().sprite = ResManage.theGroundSprite [skinIndex];
			break;
		// For any other group the Icon keeps its previous sprite.
		default:
			break;
		}
		int index = 0;
		while (true) {
			index++;
			// Slides down 2 units per frame, so the 64-unit lift takes 32 frames to settle.
			if (unlockWindows.GetComponent<RectTransform> ().position.y > pos.y) {
				unlockWindows.GetComponent<RectTransform> ().position += Vector3.down * 2f;
			} 
			// Each pop-up stays up for 100 frames. If more unlocks are queued, it then hides and
			// restarts this coroutine, which lifts the window again for the next one.
			if (index == 100) {
				if (ShopIcon.unlocklist.Count == 0) {
					unlockWindows.gameObject.SetActive (false);
				} else {
					unlockWindows.gameObject.SetActive (false);
					StartCoroutine ("IEUnlockWindows");
				}
				break;
			}
			yield return 0;
		}
	}
	public void switchSettingUp()
	{
		settingupswitch = !settingupswitch;
		muteButton.gameObject.SetActive (settingupswitch);
		shakeButton.gameObject.SetActive (settingupswitch);
		captionButton.gameObject.SetActive (settingupswitch);
	}
	/// <summary>
	/// Index 0 toggles caption, 1 toggles shake and 2 toggles mute; any other value changes
	/// nothing.
	/// </summary>
	public void SettingUp(int index)
	{
		switch (index) {
		case 0:
			GameController.instance.opencaption = !GameController.instance.opencaption;
			break;
		case 1:
			GameController.instance.shake = !GameController.instance.shake;
			break;
		case 2:
			GameController.instance.mute = !GameController.instance.mute;
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Evaluate, Share, Rank and Achievement each collapse the settings buttons before handing off
	/// to GameManager.
	/// </summary>
	public void Evaluate()
	{
		settingupswitch = false;
		muteButton.gameObject.SetActive (settingupswitch);
		shakeButton.gameObject.SetActive (settingupswitch);
		captionButton.gameObject.SetActive (settingupswitch);
		GameManager.RateGame ();
	}
	public void Share()
	{
		settingupswitch = false;
		muteButton.gameObject.SetActive (settingupswitch);
		shakeButton.gameObject.SetActive (settingupswitch);
		captionButton.gameObject.SetActive (settingupswitch);
		GameManager.ShareOther ();
	}
	public void Rank()
	{
		settingupswitch = false;
		muteButton.gameObject.SetActive (settingupswitch);
		shakeButton.gameObject.SetActive (settingupswitch);
		captionButton.gameObject.SetActive (settingupswitch);
		GameManager.ShowLeaderboardsRequested (GameController.instance.score, 1);
	}
	public void Achievement()
	{
		settingupswitch = false;
		muteButton.gameObject.SetActive (settingupswitch);
		shakeButton.gameObject.SetActive (settingupswitch);
		captionButton.gameObject.SetActive (settingupswitch);
		// Passes the score, the longest continuous tree run, the play count and the skin count.
		GameManager.ShowAchievementsRequested (GameController.instance.score, GameController.instance.maxcontinuousTree, GameController.instance.playcount, GameController.instance.skinnum);
	}
}
