using UnityEngine;

/// <summary>
/// The flier. In GAMEPLAY it falls at a steady speed and steers toward the touched point's x; the
/// camera follows it.
/// </summary>
public class Player : MonoBehaviour {

	public static Player instance;

	//连击剩余时间，为0时连击结束
	public float multiPlusTime;
	public float speed = 5f;
	public float steerSpeed = 6f;
	//本次连击穿过的树
	int continuousTree;

	void Awake () {
		instance = this;
	}

	void Start () {
		GetComponent<SpriteRenderer> ().material = ResManage.organismMaterial [GameController.playerMaterialNumber];
	}

	void Update () {
		if (multiPlusTime > 0) {
			multiPlusTime -= Time.deltaTime;
			if (multiPlusTime <= 0) {
				multiPlusTime = 0;
				GameController.instance.multiPlus = 0;
				continuousTree = 0;
			}
		}
		if (GameController.instance.gameState == GameStateWLT.GAMEPLAY) {
			Vector3 pos = transform.position + Vector3.down * speed * Time.deltaTime;
			if (Input.GetMouseButton (0)) {
				float x = Camera.main.ScreenToWorldPoint (Input.mousePosition).x;
				pos.x = Mathf.MoveTowards (pos.x, x, steerSpeed * Time.deltaTime);
			}
			transform.position = pos;
		}
		// 玩家在屏幕上方，能看到前面的树
		Camera.main.transform.position = new Vector3 (0, transform.position.y - 2, -10);
	}

	void OnTriggerEnter (Collider other) {
		// 碰到树干就坠毁
		if (other.name == "Trunk" && GameController.instance.gameState == GameStateWLT.GAMEPLAY) {
			GameController.instance.Crash ();
		}
	}

	void OnTriggerExit (Collider other) {
		// Leaving a tree's pass zone counts the tree, for the kept totals.
		if (other.GetComponent<Tree> () != null) {
			GameController.instance.throughtree++;
			continuousTree++;
			if (continuousTree > GameController.instance.maxcontinuousTree) {
				GameController.instance.maxcontinuousTree = continuousTree;
			}
		}
	}
}
