/*
 * Drives one shop icon in a horizontal strip and keeps its saved state. Each icon registers in
 * iconlist on Awake. SetData restores its badge state and unlock flag from PlayerPrefs keys
 * suffixed with iconNum. Setting whetherToUnlock to false rechecks its thresholds against
 * GameController's counters. Icons numbered at a multiple of 1000 are the default of their group
 * and need no unlocking. iconDic holds the thresholds and is filled once by WriteInAssignment.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShopIcon : MonoBehaviour {

	public static Dictionary<int, IconClass> iconDic = new Dictionary<int, IconClass>();
	//没有使用该图标时的说明
	internal string myExplain;
	//landNum，score，watchAds，playcount，throughtree，必须在同一个值上才能解锁
	public int landNum;
	public int score;
	public int watchAds;
	public int playcount;
	public int throughtree;

	internal int iconNum;
	internal bool isAffirm;
	/// <summary>
	/// These are computed once at construction with integer division. For a 1080-pixel screen the
	/// centre is 540, the band runs 360 to 720 and its half-width is 180.
	/// </summary>
	private float middlepos = Screen.width / 2;
	private float deviationvalue = Screen.width / 6;
	private float maxleft = Screen.width / 2 - Screen.width / 6;
	private float maxright = Screen.width / 2 + Screen.width / 6;
	internal IconState _iconstate;

	internal IconState iconstate
	{
		get{return _iconstate;}
		set
		{
			// Each case saves the state under "state"+iconNum and updates the badge in child 0;
			// any other value changes nothing.
			switch (value)
			{
				case IconState.NotUsed://没有使用
					transform.GetChild(0).GetComponent<Image>().sprite = null;
					transform.GetChild(0).GetComponent<Image>().color = new Color(1,1,1,0);
					PlayerPrefs.SetInt("state" + iconNum, (int)value);
					_iconstate = value;
					break;
				case IconState.InUse://正在使用
					transform.GetChild(0).GetComponent<Image>().sprite = ResManage.iconstate[0];
					transform.GetChild(0).GetComponent<Image>().color = new Color(1,1,1,1);
					PlayerPrefs.SetInt("state" + iconNum, (int)value);
					_iconstate = value;
					//初始化信息
					UIController.instance.ConfirmTheStore();
					break;
				case IconState.New://新解锁，刚解锁完成就会变成这个状态（或者是有可用的状态）
					if (iconNum % 1000 != 0)//可用状态
					{
						transform.GetChild(0).GetComponent<Image>().sprite = ResManage.iconstate[1];
						transform.GetChild(0).GetComponent<Image>().color = new Color(1,1,1,1);
						PlayerPrefs.SetInt("state" + iconNum, (int)value);
					}
					else//默认状态自动转换为正在使用
					{
						transform.GetChild(0).GetComponent<Image>().sprite = ResManage.iconstate[0];
						transform.GetChild(0).GetComponent<Image>().color = new Color(1,1,1,1);
						// A group default goes straight to InUse and is saved that way, but it
						// skips the InUse case's store refresh.
						value = IconState.InUse;
						PlayerPrefs.SetInt("state" + iconNum, (int)value);
					}
					_iconstate = value;
					break;
				default:
					break;
			}
		}
	}

	internal string unlockingcondition;
	internal bool _whetherToUnlock;

	internal bool whetherToUnlock
	{
		get{return _whetherToUnlock;}
		set
		{
			if (value)
			{
				unlockingcondition = string.Empty;
			}
			else
			{
				// The checks run in this fixed order, only the first unmet one is shown, and a
				// zero threshold is skipped. A score threshold of 1000 with a current score of 350
				// gives "(350/1000)".
				if (landNum > GameController.instance.landNum && landNum != 0)//Land
				{
					unlockingcondition = "(" + GameController.instance.landNum + "/" + landNum + ")";
				}
				else if (score > GameController.instance.score && score != 0)//score
				{
					unlockingcondition = "(" + GameController.instance.score + "/" + score + ")";
				}
				else if (watchAds > GameController.instance.watchAds && watchAds != 0)//watchads
				{
					unlockingcondition = "(" + GameController.instance.watchAds + "/" + watchAds + ")";
				}
				else if (playcount > GameController.instance.playcount && playcount != 0)//playcount
				{
					unlockingcondition = "(" + GameController.instance.playcount + "/" + playcount + ")";
				}
				else if (throughtree > GameController.instance.throughtree && throughtree != 0)//throughtree
				{
					unlockingcondition = "(" + GameController.instance.throughtree + "/" + throughtree + ")";
				}
				else
				{
					value = true;//所有条件都满足则解锁
					// Only the first unlock marks the icon New, queues non-default icons in
					// unlocklist and saves the flag, so later rechecks do not repeat this.
					if (PlayerPrefs.GetInt("whetherToUnlock" + iconNum) != 1)
					{//如果不是已经解锁过的
						iconstate = IconState.New;//刚解锁完成就变成New状态
						if (iconNum % 1000 != 0)
						{
							unlocklist.Add(this);
						}
						PlayerPrefs.SetInt("whetherToUnlock" + iconNum, 1);
					}
					// Re-enters this setter with true, which clears the progress text.
					whetherToUnlock = true;//解锁完成心里就一直有数了
				}
			}
			_whetherToUnlock = value;
		}
	}

	void Awake()
	{
		//将所有的图标都添加到对应的数组
		iconlist.Add(this);
	}

	void Start () {
	}
	void Update () {
		float progress =0;
		// progress is the distance to the nearer band edge: 180 at the centre of a 1080-pixel
		// screen, 0 at 360 or 720, and negative outside the band.
		if (transform.position.x > middlepos)
		{
			progress = maxright - transform.position.x;
		}
		else
		{
			progress = transform.position.x - maxleft;
		}

		if (transform.position.x > maxleft)
		{
			if (transform.position.x < maxright)
			{
				UIController.instance.unlockingInstructions.text = myExplain;
			}
		}


		// Scale is 1.2 at the centre, 1.0 at the band edges and smaller beyond them; x = 630 gives
		// 1 + 0.2 * 90/180 = 1.1.
		transform.localScale = Vector3.one + Vector3.one * 0.2f * (progress / deviationvalue);

	}

	internal void SetData()
	{
		//设置装饰state
		iconstate = (IconState)PlayerPrefs.GetInt("state" + iconNum);
		//设置解锁
		// A missing key reads as 0, so an item never recorded stays locked until its conditions
		// are rechecked.
		if(PlayerPrefs.GetInt("whetherToUnlock" + iconNum) == 1)
		{
			whetherToUnlock = true;
		}
		else
		{
			whetherToUnlock = false;
		}

	}

	internal static void WriteInAssignment()
	{
		// Key 1000 keeps the table from being added twice, because Dictionary.Add throws on a
		// duplicate key.
		if (!iconDic.ContainsKey(1000))
		{
			iconDic.Add(1000, new IconClass(1000, 0, 0, 0, 0, 0, string.Empty));
			iconDic.Add(1001, new IconClass(1001, 2, 0, 0, 0, 0, "Come Back Tomorrow"));
			iconDic.Add(1002, new IconClass(1002, 0, 1000, 0, 0, 0, "Score 1000 Or More"));
			iconDic.Add(1003, new IconClass(1003, 0, 0, 1, 0, 0, "Obtain Sencond Chance"));
			iconDic.Add(1004, new IconClass(1004, 0, 0, 0, 50, 0, "Play 50 Games"));
			
			iconDic.Add(2000, new IconClass(2000, 0, 0, 0, 0, 0, string.Empty));
			iconDic.Add(2001, new IconClass(2001, 3, 0, 0, 0, 0, "Play 3 Day In A Row"));
			iconDic.Add(2002, new IconClass(2002, 0, 2000, 0, 0, 0, "Score 2000 Or More"));
			iconDic.Add(2003, new IconClass(2003, 0, 0, 5, 0, 0, "Use 5 Second Chances"));
			iconDic.Add(2004, new IconClass(2004, 0, 0, 0, 100, 0, "Play 100 Games"));

			iconDic.Add(3000, new IconClass(3000, 0, 0, 0, 0, 0, string.Empty));
			iconDic.Add(3001, new IconClass(3001, 7, 0, 0, 0, 0, "Play 7 Day In A Row"));
			iconDic.Add(3002, new IconClass(3002, 0, 500, 0, 0, 0, "Score 500 Or More"));
			iconDic.Add(3003, new IconClass(3003, 0, 0, 10, 0, 0, "Use 10 Second Chances"));
			iconDic.Add(3004, new IconClass(3004, 0, 0, 0, 200, 0, "Play 200 Games"));
		}
	}

	public static List<ShopIcon> iconlist = new List<ShopIcon>();
	public static List<ShopIcon> unlocklist = new List<ShopIcon>();

}

public struct IconClass
{
	public int ID;
	public int landNum;
	public int score;
	public int watchAds;
	public int playcount;
	public int throughtree;
	public string explain;

	public IconClass(int ID, int landNum, int score, int watchAds, int playcount, int throughtree, string explain)
	{
		this.ID = ID;
		this.landNum = landNum;
		this.score = score;
		this.watchAds = watchAds;
		this.playcount = playcount;
		this.throughtree = throughtree;
		this.explain = explain;
	}
}
