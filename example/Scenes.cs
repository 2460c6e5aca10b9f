/*
 * Builds each scene by name out of plain GameObjects, with no scene files. Build picks one builder
 * per name, and every builder gets the shared camera, input, audio and data objects from Common.
 * Most visible parts are Button objects: a named object with a placeholder material of the same
 * name and a box collider, with the script's fields assigned right after AddComponent. Cenario
 * also passes its popups, the projectile and the pause menu through Host.Prefab and hands those
 * objects to the scripts that show or spawn them. An unknown name only logs an error.
 */
using UnityEngine;

/// <summary>
/// The game's scenes and prefabs, built in code as the scene files held them: plain objects, blank
/// placeholder materials and textures that carry only a name, and the scripts' fields filled in as
/// the inspector would. Menu scenes show 3 by 2 units, levels 15 by 10.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The six levels that hold the collectable letter, one per Peca material. Cenario tests
	/// membership with Array.IndexOf, so level 8 gets a Letra and level 9 does not.
	/// </summary>
	private static readonly int[] PieceLevels = { 3, 6, 8, 11, 13, 16 };

	public static void Build(string scene)
	{
		// Filled only by the Cenario test. The text after the seven letters of Cenario must parse
		// as an int from 1 to Constantes.LEVEL_QUANTITY, so Cenario7 builds level 7, while
		// Cenario0 or Cenario7a falls through to the error.
		int level;
		// Menus, Intro and Compartilhar call Common themselves. Loading and LevelSelection call it
		// here.
		if (scene == "Menus")
			Menus();
		else if (scene == "Loading")
		{
			Common(1);
			New("Loading").AddComponent<Loading>();
		}
		else if (scene == "IntroChisto")
			Intro();
		else if (scene == "LevelSelection")
		{
			Common(1);
			// The same grid that Menus places at x 6, centred on x 0 here.
			LevelGrid(0);
		}
		else if (scene == "Compartilhar")
			Compartilhar();
		else if (scene.StartsWith("Cenario") && int.TryParse(scene.Substring(7), out level) && level >= 1 && level <= Constantes.LEVEL_QUANTITY)
			Cenario(level);
		else
			Debug.LogError("no scene " + scene);
	}

	/// <summary>
	/// The position is set before parenting, and the parent setter keeps world positions, so x, y
	/// and z are world coordinates even for a child. Medalha at (0, 2, -7) under LevelComplete at
	/// (0, 0, -7) ends up 2 units above it.
	/// </summary>
	static GameObject New(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Each call makes a separate Material, so the same name asked twice gives two objects.
	/// </summary>
	static Material M(string name) { return new Material(name); }

	static GameObject Look(GameObject g, string material)
	{
		g.AddComponent<Renderer>().material = M(material);
		return g;
	}

	static GameObject Box(GameObject g, float width, float height, bool trigger = false)
	{
		// Depth is always 1 unit, and the collider is solid unless trigger is passed as true.
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		box.isTrigger = trigger;
		return g;
	}

	static GameObject Button(string name, float x, float y, float width, float height, float z = 0, GameObject parent = null)
	{
		// The material takes the object's name, so Niveis shows material Niveis. The width and
		// height size only the collider.
		return Box(Look(New(name, x, y, z, parent), name), width, height);
	}

	/// <summary>In levels, buttons lie in front of the receiver on layer 15, tagged Pause, so no aim starts on them.</summary>
	static GameObject Hud(string name, float x, float y, float width, float height, float z, GameObject parent = null)
	{
		GameObject g = Button(name, x, y, width, height, z, parent);
		g.layer = 15;
		g.tag = "Pause";
		return g;
	}

	static AudioSource Sound(GameObject g, string clip)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = clip;
		return source;
	}

	/// <summary>What every scene holds; returns the main camera.</summary>
	static GameObject Common(float cameraSize)
	{
		// At z -10, looking along +z, the camera sits behind everything else, which lies between z
		// 0 and -7.
		GameObject camera = New("Main Camera", 0, 0, -10);
		camera.tag = "MainCamera";
		// The orthographic size is half the visible height: 1 shows 2 units, and Cenario's 5 shows
		// 10.
		camera.AddComponent<Camera>().orthographicSize = cameraSize;
		camera.AddComponent<ResolutionManager>();
		New("MouseHandler").AddComponent<MouseHandler>();
		New("MouseInputDirecter").AddComponent<MouseInputDirecter>();
		GameObject audio = New("Audio");
		Audio music = audio.AddComponent<Audio>();
		// Both clips sit on the one Audio object: music gets the menu clip and musicGameplay gets
		// the game clip.
		music.music = Sound(audio, "musica_menu");
		music.musicGameplay = Sound(audio, "musica_jogo");
		New("DataLoader").AddComponent<DataLoader>();
		return camera;
	}

	static void Tela(string name, float x, float y, CameraMovement.Telas tela)
	{
		// The pressed look adds Pressionado to the name, so Jogar pairs with JogarPressionado.
		GoToTela button = Button(name, x, y, 0.8f, 0.4f).AddComponent<GoToTela>();
		button.TelaAlvo = tela;
		button.materialPressed = M(name + "Pressionado");
		button.materialUnpressed = M(name);
	}

	/// <summary>The four screens 3 units apart on x: Abertura, MenuPrincipal, LevelSelection, Conquistas.</summary>
	static void Menus()
	{
		// Onda becomes a child of the camera that Common returns, at the camera's own position, so
		// it moves with the camera.
		GameObject onda = New("Onda", 0, 0, -10, Common(1));
		onda.AddComponent<CameraMovement>();
		// Animation.Play sends ChangeTela to the scripts on Onda.
		onda.AddComponent<Animation>().events = new[] { "ChangeTela" };
		New("AudioManager").AddComponent<AudioManager>();
		// Jogar lies on the first screen at x 0. The next three buttons lie on the second screen
		// at x 3.
		Tela("Jogar", 0, 0, CameraMovement.Telas.MenuPrincipal);
		Tela("Niveis", 3, 0.4f, CameraMovement.Telas.LevelSelection);
		Tela("Conquistas", 3, -0.2f, CameraMovement.Telas.Conquistas);
		Tela("Voltar", 3, -0.8f, CameraMovement.Telas.Abertura);
		ButtonSom som = Button("Som", 4.2f, 0.8f, 0.4f, 0.3f).AddComponent<ButtonSom>();
		som.MaterialSoundEnabled = M("SomLigado");
		som.MaterialSoundDisabled = M("SomDesligado");
		// The grid spans x 4.8 to 7.2 on the third screen.
		LevelGrid(6);
		Tela("VoltarNiveis", 7.2f, -0.85f, CameraMovement.Telas.MenuPrincipal);
		ConquistasManager conquistas = New("ConquistasManager", 9).AddComponent<ConquistasManager>();
		// Reflection sets the public fields Achieve_Piece_1 to Achieve_Piece_6. Renaming one makes
		// GetField return null and SetValue throw. The pieces run from x 8.0 (i 1) to 10.0 (i 6).
		for (int i = 1; i <= 6; i++)
			typeof(ConquistasManager).GetField("Achieve_Piece_" + i).SetValue(conquistas, Look(New("Peca" + i, 7.6f + 0.4f * i, 0.3f), "Peca" + i));
		Tela("VoltarConquistas", 9, -0.8f, CameraMovement.Telas.MenuPrincipal);
	}

	/// <summary>Fase1..Fase20 in five columns, then Proximo, Quit, Reiniciar and Sair, around x.</summary>
	static void LevelGrid(float x)
	{
		New("InputChecker").AddComponent<InputChecker_Interface>();
		// Five columns 0.6 apart from x - 1.2, and rows from y 0.7 going down by 0.4. Fase7 (i 6)
		// lands in column 1, row 1, at (x - 0.6, 0.3).
		for (int i = 0; i < 20; i++)
			Button("Fase" + (i + 1), x - 1.2f + 0.6f * (i % 5), 0.7f - 0.4f * (i / 5), 0.5f, 0.3f);
		string[] others = { "Proximo", "Quit", "Reiniciar", "Sair" };
		// A bottom row of four buttons that lines up with the grid's first four columns.
		for (int i = 0; i < others.Length; i++)
			Button(others[i], x - 1.2f + 0.6f * i, -0.85f, 0.5f, 0.25f);
	}

	static void Intro()
	{
		Common(1);
		Button("Pular", -1, -0.7f, 0.6f, 0.3f).AddComponent<ButtonPularIntro>();
		ButtonSeguinte seguinte = Button("Seguinte", 1, -0.7f, 0.6f, 0.3f).AddComponent<ButtonSeguinte>();
		seguinte.SceneToLoad = "Cenario1";
		seguinte.materialSelected = M("SeguintePressionado");
		seguinte.materialUnselected = M("Seguinte");
		ButtonSair sair = Button("Sair", 0, -0.7f, 0.6f, 0.3f).AddComponent<ButtonSair>();
		sair.SceneToLoad = "LevelSelection";
		sair.materialSelected = M("SairPressionado");
		sair.materialUnselected = M("Sair");
	}

	static void Compartilhar()
	{
		Common(1);
		ButtonFacebook facebook = Button("Facebook", -0.8f, 0.3f, 0.6f, 0.4f).AddComponent<ButtonFacebook>();
		facebook.materialSelected = M("FacebookPressionado");
		facebook.materialUnselected = M("Facebook");
		ButtonTwitter twitter = Button("Twitter", 0.8f, 0.3f, 0.6f, 0.4f).AddComponent<ButtonTwitter>();
		twitter.materialSelected = M("TwitterPressionado");
		twitter.materialUnselected = M("Twitter");
		ButtonVoltar voltar = Button("Voltar", 0, -0.6f, 0.6f, 0.3f).AddComponent<ButtonVoltar>();
		voltar.materialSelected = M("VoltarPressionado");
		voltar.materialUnselected = M("Voltar");
		New("ViewControllerManager").AddComponent<ViewControllerManager>();
	}

	/// <summary>
	/// Level n: cannon Canhao1 (active, aims 0 to 90 degrees) and Canhao2, the receiver behind the
	/// HUD, the LevelEnd basket, ground and side walls, ring, moving platform and wall, a crate over
	/// a DestroyObjects pit, the props, and on piece levels the letter.
	/// </summary>
	static void Cenario(int n)
	{
		GameObject camera = Common(5);
		New("AudioManagerInGame").AddComponent<AudioManagerInGame>();
		// One instance of each medal material is shared by LevelCompleteScript and
		// SceneProperties.
		Material gold = M("MedalhaOuro"), silver = M("MedalhaPrata"), bronze = M("MedalhaBronze");

		// The object that Prefab returns is kept and given to ButtonNextLevel.
		GameObject win = Prefab(Box(New("PopupGameWin", 0, 0, -7), 6, 4));
		win.layer = 15;
		win.AddComponent<PopupGameWin>();

		// The three buttons below sit 2 units apart at x -2, 0 and 2. The complete object itself
		// goes to ConquistaDesbloq and ProjectileBehavior.
		GameObject complete = New("LevelComplete", 0, 0, -7);
		LevelCompleteScript medalha = Look(New("Medalha", 0, 2, -7, complete), "Medalha").AddComponent<LevelCompleteScript>();
		medalha.MaterialMedalhaOuro = gold;
		medalha.MaterialMedalhaPrata = silver;
		medalha.MaterialMedalhaBronze = bronze;
		Hud("BotaoProximo", 2, 0, 1.5f, 1, -7, complete).AddComponent<ButtonNextLevel>().PopupGameWinObject = win;
		Hud("BotaoCompartilhar", 0, 0, 1.5f, 1, -7, complete).AddComponent<ButtonCompartilhar>();
		ButtonSairInGame menu = Hud("BotaoMenu", -2, 0, 1.5f, 1, -7, complete).AddComponent<ButtonSairInGame>();
		menu.materialSelected = M("BotaoMenuPressionado");
		menu.materialUnselected = M("BotaoMenu");
		Prefab(complete);

		GameObject popupConquista = New("PopupConquista", 0, 0, -7);
		ConquistaDesbloq conquista = Hud("Conquista", 0, 0, 4, 3, -7, popupConquista).AddComponent<ConquistaDesbloq>();
		conquista.LevelCompleteObj = complete;
		conquista.Letter = Look(New("Peca", 0, 2, -7, popupConquista), "Peca");
		conquista.Piece1 = M("Peca1");
		conquista.Piece2 = M("Peca2");
		conquista.Piece3 = M("Peca3");
		conquista.Piece4 = M("Peca4");
		conquista.Piece5 = M("Peca5");
		conquista.Piece6 = M("Peca6");
		Prefab(popupConquista);

		GameObject projetil = Box(Look(New("Projetil"), "Flecha"), 0.3f, 0.4f);
		projetil.tag = "Projectile";
		projetil.layer = 2;
		projetil.AddComponent<Rigidbody>();
		projetil.AddComponent<Animation>();
		Sound(projetil, "acerto");
		ProjectileBehavior behavior = projetil.AddComponent<ProjectileBehavior>();
		behavior.LevelCompleteObj = complete;
		behavior.ConquistaDesbloq = popupConquista;
		Prefab(projetil);

		GameObject pause = New("PopupPause", 0, 0, -7);
		// The TextMesh and PauseManager share the Titulo object.
		New("Titulo", 0, 2, -7, pause).AddComponent<TextMesh>().gameObject.AddComponent<PauseManager>();
		string[] pauseButtons = { "Menu", "Continuar", "Fases", "SomPause", "ReiniciarPause" };
		// The flag is both the index and DirectionFlag. The x positions run -4, -2, 0, 2 and 4.
		// Only Menu (0) and Fases (2) name a scene, and the others get an empty string.
		for (int flag = 0; flag < pauseButtons.Length; flag++)
		{
			HandlerPauseGame handler = Hud(pauseButtons[flag], 2 * flag - 4, 0, 1.5f, 1, -7, pause).AddComponent<HandlerPauseGame>();
			handler.DirectionFlag = flag;
			handler.SceneToLoad = flag == 0 ? "Menus" : flag == 2 ? "LevelSelection" : "";
			handler.MaterialSelected = M(pauseButtons[flag] + "Pressionado");
			handler.MaterialUnselected = M(pauseButtons[flag]);
		}
		Prefab(pause);

		// A 15 by 10 box on layer 14 covers the whole level view at z -5. The HUD at z -6 and -7
		// lies in front of it.
		GameObject receptor = Box(New("Receptor", 0, 0, -5), 15, 10);
		receptor.layer = 14;
		// Both cannons share this one previous-line object.
		GameObject linha = New("LinhaAnterior");
		linha.AddComponent<LineRenderer>();
		linha.AddComponent<PreviousLineDrawer>();
		// Canhao1 starts active with aim limited to 0 to 90 degrees and becomes ActiveCannon.
		// Canhao2 starts inactive with 0 to 180 degrees.
		GameObject canhao = Canhao("Canhao1", -5, -3.3f, true, 0, 90, linha);
		Canhao("Canhao2", 1, -3.3f, false, 0, 180, linha);

		GameObject controller = New("SceneController");
		SceneProperties properties = controller.AddComponent<SceneProperties>();
		properties.ActiveCannon = canhao;
		properties.SceneProjectile = projetil;
		properties.materialMedalha_Gold = gold;
		properties.materialMedalha_Silver = silver;
		properties.materialMedalha_Bronze = bronze;
		properties.GoldTries = 2;
		properties.SilverTries = 1;
		properties.BronzeTries = 1;
		properties.LevelNumber = n;
		// The level number and medal sit at the top left as children of the controller.
		New("Number", -6.8f, 4.4f, -6, controller).AddComponent<TextMesh>();
		Look(New("Medal", -6, 4.4f, -6, controller), "Medal");
		if (System.Array.IndexOf(PieceLevels, n) >= 0)
		{
			properties.Piece = Box(Look(New("Letra", -2.2f, -0.95f), "Letra"), 0.6f, 0.6f, true);
			properties.Piece.layer = 2;
			properties.Piece.AddComponent<Collectable>();
		}

		// The ground's top is at y -4. The walls are centred at x ±8 with width 1, so their inner
		// faces meet the view's edges at ±7.5.
		Box(New("Chao", 0, -4.5f), 15, 1);
		Box(New("AnelDaMorte", -4, 1.2f), 1, 1).AddComponent<RingOfDeathBehavior>();
		Box(New("ParedeEsquerda", -8, 0), 1, 20);
		Box(New("ParedeDireita", 8, 0), 1, 20);
		// The LevelEnd tag is on the parent, while the trigger collider is on its child Cesta.
		GameObject end = New("LevelEnd", 4.8f, -3.25f);
		end.tag = "LevelEnd";
		Box(New("Cesta", 4.8f, -3.25f, 0, end), 2, 1.5f, true).layer = 2;
		GameObject plataforma = Box(Look(New("Plataforma", 0, 2.5f), "Plataforma"), 2, 0.3f);
		// Without gravity, the platform keeps its height while MovingPlatform moves it between x
		// -1 and 4 at speed 1.
		plataforma.AddComponent<Rigidbody>().useGravity = false;
		MovingPlatform moving = plataforma.AddComponent<MovingPlatform>();
		moving.SpeedX = 1;
		moving.MinX = -1;
		moving.MaxX = 4;
		Box(New("Parede", 3.5f, 2.5f), 0.3f, 1);
		// The crate starts above the Abismo trigger at x 7, which carries DestroyObjects.
		Box(New("Caixa", 7, 0), 0.5f, 0.5f).AddComponent<Rigidbody>();
		// AddComponent returns the script, so .gameObject reaches Abismo to set its layer.
		Box(New("Abismo", 7, -3.5f), 1, 1, true).AddComponent<DestroyObjects>().gameObject.layer = 2;
		SetPczinMaterial pczin = Look(New("Pczin", -6.5f, 3.5f), "Pczin").AddComponent<SetPczinMaterial>();
		pczin.textura1 = new Texture("PczinTela1");
		pczin.textura2 = new Texture("PczinTela2");
		Look(New("Limao", -6.5f, 2.5f), "Limao").AddComponent<LimaoSuicida>();

		// The top-right HUD row is pause, restart and sound at x 6.8, 5.8 and 4.8.
		ButtonSairReiniciar pauseButton = Hud("BotaoPause", 6.8f, 4.4f, 0.8f, 0.8f, -6).AddComponent<ButtonSairReiniciar>();
		pauseButton.SceneToLoad = "PopupPause";
		pauseButton.PopupPause = pause;
		pauseButton.materialSelected = M("BotaoPausePressionado");
		pauseButton.materialUnselected = M("BotaoPause");
		ButtonSairReiniciar restart = Hud("BotaoReiniciar", 5.8f, 4.4f, 0.8f, 0.8f, -6).AddComponent<ButtonSairReiniciar>();
		restart.LoadSelf = true;
		restart.materialSelected = M("BotaoReiniciarPressionado");
		restart.materialUnselected = M("BotaoReiniciar");
		ButtonSoundInGame som = Hud("BotaoSom", 4.8f, 4.4f, 0.8f, 0.8f, -6).AddComponent<ButtonSoundInGame>();
		som.MaterialSoundEnabled = M("SomLigado");
		som.MaterialSoundDisabled = M("SomDesligado");
		// PopupInicio is created inline as the parent of BotaoJogar.
		ButtonJogar jogar = Hud("BotaoJogar", 0, -1, 2, 1, -7, New("PopupInicio", 0, 0, -7)).AddComponent<ButtonJogar>();
		jogar.materialSelected = M("BotaoJogarPressionado");
		jogar.materialUnselected = M("BotaoJogar");
	}

	static GameObject Prefab(GameObject root) { return Host.Prefab(root); }

	/// <summary>A cannon with the child paths LineDrawer looks up: CanhaoLimao/Armature/Plane and SparkParticle.</summary>
	static GameObject Canhao(string name, float x, float y, bool active, int minAngle, int maxAngle, GameObject previousLine)
	{
		// Every child is placed at the cannon's position, so each child's local offset is zero.
		// Plane is nested under Armature under CanhaoLimao to give the path
		// CanhaoLimao/Armature/Plane.
		GameObject canhao = New(name, x, y);
		canhao.tag = "Canhoes";
		CapsuleCollider capsule = canhao.AddComponent<CapsuleCollider>();
		capsule.height = 1;
		capsule.radius = 0.3f;
		canhao.AddComponent<LineRenderer>();
		GameObject model = New("CanhaoLimao", x, y, 0, canhao);
		model.AddComponent<Animation>();
		Look(New("Plane", x, y, 0, New("Armature", x, y, 0, model)), "Canhao");
		Look(New("SparkParticle", x, y, 0, canhao), "Faisca");
		LineDrawer drawer = canhao.AddComponent<LineDrawer>();
		drawer.SomTiro = Sound(canhao, "tiro");
		drawer.INTERVALO_1_MIN_ANGLE = minAngle;
		drawer.INTERVALO_1_MAX_ANGLE = maxAngle;
		drawer.isLinedrawingEnabled = active;
		drawer.TexturaAtivo = new Texture("CanhaoAtivo");
		drawer.TexturaInativo = new Texture("CanhaoInativo");
		drawer.PreviousLineDrawer = previousLine;
		return canhao;
	}
}
