/*
 * Lazily loads prefabs, materials and sprite sets from Resources and keeps them in static fields
 * for the rest of the program. Each getter loads on first access. Array getters fill a
 * fixed-length array from paths "Folder/0" up to length minus one, so callers index by the number
 * in the asset name. The tree and ground code does this with GameController's selected numbers.
 */
using UnityEngine;

public class ResManage{

	//下面这个Tree是小树
	private static GameObject _tree;
	private static GameObject _player;
	private static Material[] _organismMaterial;
	private static Material[] _theGroundMaterial;
	private static Material[] _dieAniMaterial;
	private static Material[] _trailMaterial;
	private static Sprite[] _playerSprite;
	private static Sprite[] _treeSprite;
	private static Sprite[] _theGroundSprite;
	private static Sprite[] _overAni;
	private static Sprite[] _iconstate;
	private static Sprite[] _settingup;
	private static Sprite[] _treeAni;
	private static Sprite[] _shopsprite;


	public static GameObject tree
	{
		get
		{
			
			// A failed load leaves the field null, so the next access tries again; Tree.CreateTree
			// clones the prefab returned here.
			if (_tree == null)
			{
				_tree = Resources.Load<GameObject>("Tree1");
			}
			return _tree;
		}
	}

	public static GameObject player
	{
		get
		{
			
			if (_player == null)
			{
				_player = Resources.Load<GameObject>("PopupAsylum/Player");
			}
			return _player;
		}
	}

	public static Material[] organismMaterial
	{
		get
		{
			// Once the array exists it is never reloaded, so an asset missing from Resources stays
			// a null entry; valid indices here are 0 to 6.
			if (_organismMaterial == null)
			{
				_organismMaterial = new Material[7];
				for (int i = 0; i < _organismMaterial.Length; i++)
				{
					_organismMaterial[i] = Resources.Load<Material>("Player/" + i);
				}
			}
			return _organismMaterial;
		}
	}

	public static Material[] theGroundMaterial
	{
		get
		{
			if (_theGroundMaterial == null)
			{
				// TheGround picks its material by GameController.theGroundMaterialNumber, so that
				// number must stay in 0 to 4.
				_theGroundMaterial = new Material[5];
				for (int i = 0; i < _theGroundMaterial.Length; i++)
				{
					_theGroundMaterial[i] = Resources.Load<Material>("TheGround/" + i);
				}
			}
			return _theGroundMaterial;
		}
	}

	public static Material[] dieAniMaterial
	{
		get
		{
			if (_dieAniMaterial == null)
			{
				_dieAniMaterial = new Material[5];
				for (int i = 0; i < _dieAniMaterial.Length; i++)
				{
					_dieAniMaterial[i] = Resources.Load<Material>("DieAniMaterials/" + i);
				}
			}
			return _dieAniMaterial;
		}
	}

	public static Material[] trailMaterial
	{
		get
		{
			if (_trailMaterial == null)
			{
				_trailMaterial = new Material[7];
				for (int i = 0; i < _trailMaterial.Length; i++)
				{
					_trailMaterial[i] = Resources.Load<Material>("TrailMaterials/" + i);
				}
			}
			return _trailMaterial;
		}
	}

	public static Sprite[] playerSprite
	{
		get
		{
			if (_playerSprite == null)
			{
				_playerSprite = new Sprite[5];
				for (int i = 0; i < _playerSprite.Length; i++)
				{
					_playerSprite[i] = Resources.Load<Sprite>("ShopPlayer/" + i);
				}
			}
			return _playerSprite;
		}
	}

	public static Sprite[] treeSprite
	{
		get
		{
			if (_treeSprite == null)
			{
				// Tree.CreateTree picks its sprite by GameController.treeSpriteNumber, which must
				// stay in 0 to 4.
				_treeSprite = new Sprite[5];
				for (int i = 0; i < _treeSprite.Length; i++)
				{
					_treeSprite[i] = Resources.Load<Sprite>("Tree/" + i);
				}
			}
			return _treeSprite;
		}
	}

	public static Sprite[] theGroundSprite
	{
		get
		{
			if (_theGroundSprite == null)
			{
				_theGroundSprite = new Sprite[5];
				for (int i = 0; i < _theGroundSprite.Length; i++)
				{
					_theGroundSprite[i] = Resources.Load<Sprite>("ShopTheGround/" + i);
				}
			}
			return _theGroundSprite;
		}
	}

	public static Sprite[] overAni
	{
		get
		{
			if (_overAni == null)
			{
				// Eleven frames, DieAni/0 to DieAni/10.
				_overAni = new Sprite[11];
				for (int i = 0; i < _overAni.Length; i++)
				{
					_overAni[i] = Resources.Load<Sprite>("DieAni/" + i);
				}
			}
			return _overAni;
		}
	}

	public static Sprite[] iconstate
	{
		get
		{
			if (_iconstate == null)
			{
				// ShopIcon's state setter uses index 0 as the in-use badge and index 1 as the
				// available badge.
				_iconstate = new Sprite[3];
				for (int i = 0; i < _iconstate.Length; i++)
				{
					_iconstate[i] = Resources.Load<Sprite>("ShopIconState/" + i);
				}
			}
			return _iconstate;
		}
	}

	public static Sprite[] settingup
	{
		get
		{
			if (_settingup == null)
			{
				_settingup = new Sprite[6];
				for (int i = 0; i < _settingup.Length; i++)
				{
					_settingup[i] = Resources.Load<Sprite>("SettingUp/" + i);
				}
			}
			return _settingup;
		}
	}

	public static Sprite[] treeAni
	{
		get
		{
			if (_treeAni == null)
			{
				// Five frames, indices 0 to 4; Tree.IEAni steps through all of them and stops at
				// index 4.
				_treeAni = new Sprite[5];
				for (int i = 0; i < _treeAni.Length; i++)
				{
					_treeAni[i] = Resources.Load<Sprite>("TreeAni/" + i);
				}
			}
			return _treeAni;
		}
	}

	public static Sprite[] shopsprite
	{
		get
		{
			if (_shopsprite == null)
			{
				// Only two entries, indices 0 and 1.
				_shopsprite = new Sprite[2];
				for (int i = 0; i < _shopsprite.Length; i++)
				{
					_shopsprite[i] = Resources.Load<Sprite>("Shop/" + i);
				}
			}
			return _shopsprite;
		}
	}
}
