public enum GameStateWLT
{
	/// <summary>
	/// NONE is 0, so an unassigned GameStateWLT field reads as NONE.
	/// </summary>
	NONE = 0,
	MENU = 1,     //菜单界面
	EXIT = 2,     //退出界面
	PAUSE = 3,     //暂停界面
	GAMEPLAY = 4,   //游戏界面
	GAMEOVER = 5,    //结束界面
}
