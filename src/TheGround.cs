/*
 * Manages three ground tiles named TheGround1 to TheGround3 that recycle downward. On Start each
 * tile registers in instancearray by name and takes the selected material. The second tile plants
 * 10 trees clear of the centre strip, and the third plants a random number. When a tile is 20
 * units above the player, it jumps 44.73 down and plants a fresh forest.
 */
using UnityEngine;

public class TheGround : MonoBehaviour {

	public static TheGround[] instancearray = new TheGround[3];
	//每次生成的地面树木的最大和最小数量
	internal static int mintreenum = 20;
	internal static int maxtreenum = 41;

	void Awake()
	{
	}

	void Start () {

		//第一次创建三个物体，都要判断
		for (int i=0; i < instancearray.Length; i++)
		{
			if (transform.name == "TheGround" + (i + 1))
			{
				instancearray[i] = this;
			}
		}
		GetComponent<SpriteRenderer>().material = ResManage.theGroundMaterial[GameController.theGroundMaterialNumber];


		//当创建的是第二个时，也生成树
		if (transform.name == "TheGround2")
		{

			int planted = 0;
			while(planted < 10)
			{
				float x = Random.Range(-2.8f,2.9f);
				// A draw that lands within 0.8 of the centre is retried without being counted.
				if (x > -0.8f && x < 0.8f)
				{
					continue;
				}


				Vector3 pos = transform.position + new Vector3(x, Random.Range(-6.9f, 7.0f));
				Tree.CreateTree(pos - Vector3.forward * 2f, ResManage.tree);
				planted++;
			}


		}

		if (transform.name == "TheGround3")
		{
			for (int i = 0; i < Random.Range(mintreenum, maxtreenum); i++)
			{
				Vector3 pos = transform.position + new Vector3(Random.Range(-2.8f, 2.9f), Random.Range(-6.9f, 7.0f));
				Tree.CreateTree(pos - Vector3.forward * 2f, ResManage.tree);
			}
		}


	}
	
	void Update () {

		if (transform.position.y - Player.instance.transform.position.y >= 20f)
		{
			transform.position += new Vector3(0,-44.73f);

			CreateForest();

		}


	}

	internal void CreateForest()
	{
		//随机生成树
		for (int i = 0; i < Random.Range(mintreenum, maxtreenum); i++)
		{
			Vector3 pos = transform.position + new Vector3(Random.Range(-2.8f,2.9f), Random.Range(-6.9f,7.0f));
			Tree.CreateTree(pos - Vector3.forward * 2f, ResManage.tree);

		}
	}

}
