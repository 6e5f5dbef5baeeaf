/*
 * A pooled tree that awards multiplier points when the player leaves its trigger. CreateTree
 * reuses a tree from MemoryPool or clones the prefab. Each tree returns itself to the pool once it
 * is 14 units above the player or the game round changes.
 */
using UnityEngine;
using System.Collections;

public class Tree : MonoBehaviour {

	public SpriteRenderer Ani;

	int theSecondround;

	void Awake()
	{
		Ani = transform.FindChild("Ani").GetComponent<SpriteRenderer>();
	}

	void Start () {


	}

	void Update () {
		if (transform.position.y - Player.instance.transform.position.y >= 14)
		{
			DsTree();

		}
		// The round number is stamped at creation, so a new round sends every older tree back to
		// the pool.
		if (GameController.instance.theSecondround != theSecondround)
		{
			DsTree();
		}
	}

	/// <summary>
	/// 生成树
	/// </summary>
	public static void CreateTree(Vector3 pos, GameObject tree)
	{
		GameObject go;
		Tree t;
		if (MemoryPool.instance.OutMemoryPool(out t))
		{
			go = t.gameObject;
		}
		else
		{
			go = Instantiate(tree);
			go.name = "Tree";
			t = go.AddComponent<Tree>();
		}

		t.theSecondround = GameController.instance.theSecondround;

		float scale = Random.Range(0.5f, 0.71f);
		go.transform.GetComponent<SpriteRenderer>().sprite = ResManage.treeSprite[GameController.treeSpriteNumber];
		go.transform.localScale = new Vector3(scale, scale, 2);
		go.transform.position = pos;
		// Lower trees draw in front: y = 3.27 gives sorting order -327.
		go.GetComponent<SpriteRenderer>().sortingOrder = -(int)(pos.y * 100);

	}

	//放进对象池中
	internal void DsTree()
	{
		MemoryPool.instance.InMemoryPool(this);
	}

	void OnTriggerExit(Collider collision)
	{
		if (collision.gameObject.tag == "player" )
		{
			StartCoroutine("IEEnlargeAni");
			StartCoroutine("IEAni");
			// Each pass adds 2 to the multiplier, and the new multiplier is both shown and added
			// to the score; reaching 6 or 12 triggers the stronger feedback.
			GameController.instance.multiPlus += 2;
			Player.instance.multiPlusTime = 3;
			//相应倍数的字体
			PlusText.CreatePlusText(this, GameController.instance.multiPlus);

			GameController.instance.fraction += GameController.instance.multiPlus;
			
			if (GameController.instance.multiPlus == 6 || GameController.instance.multiPlus == 12)
			{
				if (GameController.instance.shake == true)
				{
					Handheld.Vibrate();
				}
				if (GameController.instance.opencaption)
				{
					UIController.instance.Praise();
				}
				AudioController.instance.audiosource.PlayOneShot(AudioController.instance.upAD);
			}
			else
			{
				AudioController.instance.audiosource.PlayOneShot(AudioController.instance.tiggerAD);

			}
		}


	}

	IEnumerator IEEnlargeAni()
	{
		float startScale = transform.localScale.x;
		bool isenlarge = true;
		while (true)
		{
			if (isenlarge)
			{
				// Scale grows 5% a frame until it reaches 1.5 times the start, about 9 frames,
				// then shrinks back the same way.
				transform.localScale *= 1.05f;
			}
			else
			{
				transform.localScale /= 1.05f;
			}

			if (transform.localScale.x >= startScale * 1.5f)
			{
				isenlarge = false;
			}

			if (transform.localScale.x <= startScale)
			{
				break;
			}
			
			yield return 0;

		}
	}

	IEnumerator IEAni()
	{
		int index = 0;
		Ani.gameObject.SetActive(true);
		while (true)
		{
			//每次换一张图片
			Ani.sprite = ResManage.treeAni[index];
			// The last frame is assigned and hidden in the same step.
			if (index == 4)
			{
				Ani.gameObject.SetActive(false);
				break;
			}
			index++;

			yield return new WaitForSeconds(0.08f);
		}
	}

}
