// The example host's scenes, built in code as the scene files would hold them: objects,
// components and wired fields.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public static GameObject[] Build(string name)
	{
		switch (name)
		{
			case "Init": return Init();
			case "BigMap": return BigMap();
			case "NetWork": return NetWork();
			case "Loading": return Loading();
		}
		if (name.StartsWith("Level") && int.TryParse(name.Substring(5), out _))
			return Level();
		throw new KeyNotFoundException("no scene " + name);
	}

	private static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	private static T Child<T>(string name, GameObject parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	private static GameObject[] Init()
	{
		GameObject ui = Make("GameUI", null);
		GUIControler gui = ui.AddComponent<GUIControler>();
		gui.DailyDialog = Make("DailyDialog", ui);
		gui.DailyDialog.active = false;
		gui.GiftDialog = Make("GiftDialog", ui);
		gui.GiftDialog.active = false;
		GameObject init = Make("Init", null);
		init.AddComponent<InitGlobalGame>();
		init.AddComponent<InitNetWork>().timeURL = Host.TimeUrl;
		GameObject pay = Make("MiPayControler", null);
		pay.AddComponent<MiPayControler>().url = Host.PayUrl;
		return new GameObject[] { ui, init, pay };
	}

	private static GameObject[] BigMap()
	{
		List<GameObject> scene = new List<GameObject>();
		GameObject map = Make("BigMap", null);
		scene.Add(map);
		BigMapControler controler = map.AddComponent<BigMapControler>();
		controler.skeletonAnimation = map.AddComponent<SkeletonAnimation>();
		controler.anim_stand = Names("stand", 10);
		controler.anim_move = Names("move", 9);
		controler.GoldsShow = Child<UILabel>("Golds", map);
		controler.ScoreShow = Child<UILabel>("Score", map);
		controler.ShopButton = Child<UIImageButton>("Shop", map);
		controler.ShopButtonBg = Child<UISprite>("ShopBg", map);
		Child<ButtonMessage>("Task", map);
		Child<UIButtonMessage>("Back", map);
		controler.LevelObject = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			controler.LevelObject[i] = Make("Stage" + i, null);
			scene.Add(controler.LevelObject[i]);
			GameObject button = Make("Button", controler.LevelObject[i]);
			button.AddComponent<UIAnimationLockButton>().skeletonAnimation = button.AddComponent<SkeletonAnimation>();
		}
		return scene.ToArray();
	}

	private static string[] Names(string prefix, int count)
	{
		string[] names = new string[count];
		for (int i = 0; i < count; i++)
			names[i] = prefix + i;
		return names;
	}

	private static GameObject[] NetWork()
	{
		GameObject net = Make("NetWork", null);
		NetWorkControl control = net.AddComponent<NetWorkControl>();
		control.skeletonAnimation = net.AddComponent<SkeletonAnimation>();
		control.skeletonAnimation.skeleton.data.skins.Add("skin1");
		control.MapSprite = Child<UISprite>("MapSprite", net);
		control.RaceSprite = Child<UISprite>("RaceSprite", net);
		control.StartSprite = Child<UISprite>("StartSprite", net);
		control.MapLabel = Child<UILabel>("MapLabel", net);
		control.RaceLabel = Child<UILabel>("RaceLabel", net);
		control.GoldsShow = Child<UILabel>("Golds", net);
		control.ScoreShow = Child<UILabel>("Score", net);
		control.ShopButton = Child<UIImageButton>("Shop", net);
		control.ShopButtonBg = Child<UISprite>("ShopBg", net);
		string[,] buttons = { { "Map", "OnclickMapButton" }, { "Race", "OnclickRaceButton" }, { "Left", "OnclickLeft" }, { "Right", "OnclickRight" } };
		for (int i = 0; i < 4; i++)
		{
			UIButtonMessage button = Child<UIButtonMessage>(buttons[i, 0], net);
			button.target = net;
			button.functionName = buttons[i, 1];
		}
		return new GameObject[] { net };
	}

	private static GameObject[] Loading()
	{
		GameObject loading = Make("Loading", null);
		Loading script = loading.AddComponent<Loading>();
		script.LoadingText = Child<UILabel>("Tip", loading);
		script.skeletonAnimation = loading.AddComponent<SkeletonAnimation>();
		return new GameObject[] { loading };
	}

	private static GameObject[] Level()
	{
		GameObject camera = Make("Main Camera", null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject mapEnd = Make("MapEnd", null);
		mapEnd.transform.position = new Vector3(2000f, 0f, 0f);
		camera.AddComponent<initGame>().MapEnd = mapEnd;
		camera.AddComponent<OnTonch>();
		GameObject castle = Make("Castle", null);
		castle.AddComponent<CastleAI>();
		castle.AddComponent<EnemyAI>().curHp = 50;
		GameObject mine = Make("GoldMine", null);
		GoldAI gold = mine.AddComponent<GoldAI>();
		mine.AddComponent<SkeletonAnimation>();
		gold.mapShow = new GameObject("GoldMineMark");
		gold.mapShow.AddComponent<UISprite>().spriteName = "goldmine";
		GameObject cloud = Make("Cloud", null);
		cloud.AddComponent<CloudControler>();
		cloud.AddComponent<SkeletonAnimation>();
		GameObject background = Make("Background", null);
		background.AddComponent<MapMove>();
		GameObject[] units = { Make("Unit0", null), Make("Unit1", null) };
		for (int i = 0; i < 2; i++)
		{
			units[i].tag = "Player";
			units[i].AddComponent<EnemyAI>().froceID = i;
		}
		GameObject path = Make("Path", null);
		path.AddComponent<ContronPath>();
		GameObject panel = Make("Panel", null);
		NGUIMoveObject move = panel.AddComponent<NGUIMoveObject>();
		move.MoveFrom = new Vector3(0f, -300f, 0f);
		move.MoveTo = new Vector3(0f, 0f, 0f);
		panel.transform.position = move.MoveFrom;
		return new GameObject[] { camera, mapEnd, castle, mine, cloud, background, units[0], units[1], path, panel };
	}
}
