using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 树的对象池
/// </summary>
public class MemoryPool : MonoBehaviour {

	public static MemoryPool instance;

	List<Tree> pool = new List<Tree> ();

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Hands out a pooled tree, active again; false when the pool is empty.
	/// </summary>
	internal bool OutMemoryPool (out Tree tree) {
		if (pool.Count == 0) {
			tree = null;
			return false;
		}
		tree = pool [pool.Count - 1];
		pool.RemoveAt (pool.Count - 1);
		tree.gameObject.SetActive (true);
		return true;
	}

	internal void InMemoryPool (Tree tree) {
		// Tree.Update can call DsTree twice in one frame; a tree is only pooled once.
		if (!pool.Contains (tree)) {
			tree.gameObject.SetActive (false);
			pool.Add (tree);
		}
	}
}
