/*
 * Shows a "+N" score popup in the UI that tracks a tree's screen position. CreatePlusText clones
 * the UI template, parents it to the UI controller and attaches this component with its tree and
 * text. FixedUpdate then animates the popup and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;



//加分时弹出并跟随树的文字的逻辑
public class PlusText : MonoBehaviour {


	private Text _text;
	//要跟随的对象
	Tree followTree;
	//是否反弹
	bool isrebound = false;
	//移动的方向
	Vector3 moveDir = Vector3.zero;
	private Text text
	{
		get
		{
			if (_text == null)
			{
				_text = GetComponent<Text>();
			}
			return _text;
		}
	}

	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate()
	{
		if (!isrebound)
		{
			// Each physics step grows the text 3 points and lifts it 1.5 screen units until size
			// 70, then shrinks it to 60. After that it rises 1 unit and loses 0.03 alpha per step,
			// so a fade from full opacity takes about 34 steps.
			text.fontSize += 3;
			moveDir += new Vector3(0, 1.5f, 0);
			if (text.fontSize >= 70)
			{
				isrebound = true;
			}
		}
		else if (text.fontSize > 60)
		{
			text.fontSize -= 3;
		}
		else
		{
			moveDir += new Vector3(0, 1, 0);
			text.color -= new Color (0, 0, 0, 0.03f);
		}

		if (text.color.a <= 0)
		{
			Destroy(gameObject);
		}

		transform.position = Camera.main.ViewportToScreenPoint(Camera.main.WorldToViewportPoint(followTree.transform.position)) + moveDir;

	}

	/// <summary>
	/// 生成当前文本，并添加一个跟随对象
	/// </summary>
	/// <param name="tree">Tree.</param>
	public static void CreatePlusText(Tree tree, int multiPlus)
	{
		GameObject plustext = Instantiate(UIController.instance.plusText.gameObject);
		plustext.transform.parent = UIController.instance.transform;
		plustext.transform.position = Camera.main.ViewportToScreenPoint(Camera.main.WorldToViewportPoint(tree.transform.position));
		PlusText text = plustext.AddComponent<PlusText>();
		text.followTree = tree;
		plustext.GetComponent<Text>().text = "+" + multiPlus;

	}







}
