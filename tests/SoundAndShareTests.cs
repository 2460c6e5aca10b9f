/*
 * Xunit tests of the shared Audio object, the sound toggles and their saved preference, the pause
 * popup's buttons, and the share screen with its web views. Music state is read from Audio's two
 * sources, saving from Preferences.xml in the test's data folder, and printed lines show sounds
 * played, scenes loaded and links opened.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SoundAndShareTests : Play
{
	private static Audio Music { get { return Audio.GetInstance(); } }

	private string SavedPreferences() { return File.ReadAllText(Path.Combine(data, "Preferences.xml")); }

	[Fact]
	public void OneAudioPlaysMenuMusicInMenusAndTheLoopInLevelsWithoutRestarts()
	{
		Assert.True(Music.music.isPlaying);
		Do("load Cenario1");
		// Loading a level keeps one Audio object and switches it from the menu music to the
		// gameplay loop.
		Assert.Equal(1, Count("Audio"));
		Assert.False(Music.music.isPlaying);
		Assert.True(Music.musicGameplay.isPlaying);
		Printed();
		Click("BotaoReiniciar");
		// Restarting the level prints no sound line, so the gameplay music is not restarted.
		Assert.DoesNotContain("sound:", Printed());
		Do("load Menus");
		Assert.True(Music.music.isPlaying);
		Assert.False(Music.musicGameplay.isPlaying);
	}

	[Fact]
	public void EverySoundToggleFlipsSavesAndStopsOrStartsTheMusic()
	{
		Click("Jogar");
		Click("Som");
		Assert.False(Music.music.isPlaying);
		Assert.Equal("SomDesligado", Material("Som"));
		// Each toggle writes the preference to Preferences.xml at once.
		Assert.Contains("<SoundActivate>false", SavedPreferences());
		Click("Som");
		Assert.True(Music.music.isPlaying);
		Assert.Equal("SomLigado", Material("Som"));
		Do("load Cenario1");
		Click("BotaoSom");
		Assert.False(Music.musicGameplay.isPlaying);
		Assert.Equal("SomDesligado", Material("BotaoSom"));
		Assert.Contains("<SoundActivate>false", SavedPreferences());
		Printed();
		Shoot(Win);
		Assert.DoesNotContain("sound: play", Printed());
		Do("load Cenario1");
		// The off state survives a reload of the level.
		Assert.Equal("SomDesligado", Material("BotaoSom"));
		Click("BotaoPause");
		Click("SomPause");
		// Turning sound on from the pause popup starts the gameplay loop, not the menu music.
		Assert.True(Music.musicGameplay.isPlaying);
		Assert.False(Music.music.isPlaying);
		Assert.Contains("<SoundActivate>true", SavedPreferences());
		Click("BotaoSom");
		Click("BotaoSom");
		Assert.True(Music.musicGameplay.isPlaying);
		Assert.False(Music.music.isPlaying);
		Printed();
		Shoot(Win);
		// With sound on, a winning shot plays tiro and then acerto.
		Assert.Contains("sound: play tiro\nsound: play acerto\n", Printed());
	}

	[Fact]
	public void PausePopupButtonsLeaveResumeAndRestart()
	{
		Do("load Cenario7");
		Click("BotaoJogar");
		Assert.Null(Find("PopupInicio"));
		Click("BotaoPause");
		Assert.Equal("Fase 7 - 20", Text("PopupPause(Clone)/Titulo"));
		Click("Continuar");
		Assert.Null(Find("PopupPause(Clone)"));
		Assert.Equal("Cenario7", Application.loadedLevelName);
		Printed();
		Click("BotaoPause");
		Click("ReiniciarPause");
		string restart = Printed();
		Assert.Contains("scene: Cenario7\n", restart);
		// ReiniciarPause reloads the level directly, while BotaoReiniciar goes through the Loading
		// scene.
		Assert.DoesNotContain("scene: Loading", restart);
		Click("BotaoReiniciar");
		Assert.StartsWith("scene: Loading\nscene: Cenario7\n", Printed());
		Preferences.GetInstance().NarraChapter = 2;
		Click("BotaoPause");
		Click("Fases");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// Leaving through Fases resets NarraChapter to 0.
		Assert.Equal(0, Preferences.GetInstance().NarraChapter);
		Do("load Cenario7");
		Click("BotaoPause");
		Click("Menu");
		Assert.Equal("Menus", Application.loadedLevelName);
		Do("load Cenario7");
		Shoot(Win);
		Click("BotaoMenu");
		Assert.Equal("Menus", Application.loadedLevelName);
	}

	[Fact]
	public void NiveisOrdenadosAddsEnOnlyToTheListedLevelsOfFlags1And2()
	{
		Do("load Cenario7");
		Transform popup = Get<ButtonSairReiniciar>("BotaoPause").PopupPause.transform;
		string[] scenes = { "Cenario3", "Cenario3", "Cenario4", "Cenario7" };
		for (int flag = 0; flag < 4; flag++)
		{
			HandlerPauseGame handler = popup.GetChild(flag + 1).GetComponent<HandlerPauseGame>();
			handler.NiveisOrdenados = 1;
			handler.DirectionFlag = flag;
			handler.SceneToLoad = scenes[flag];
		}
		Click("BotaoPause");
		// Only flags 1 and 2 may add En, and only for listed levels: Cenario3 at flag 1 becomes
		// Cenario3En, but Cenario4 at flag 2 stays as it is.
		string[] expected = { "Cenario3", "Cenario3En", "Cenario4", "Cenario7" };
		for (int flag = 0; flag < 4; flag++)
			Assert.Equal(expected[flag], Find("PopupPause(Clone)").transform.GetChild(flag + 1).GetComponent<HandlerPauseGame>().SceneToLoad);
	}

	[Fact]
	public void ShareScreenRemembersTheLevelAndOpensEscapedLinks()
	{
		Do("load Cenario7");
		Shoot(Win);
		Click("BotaoCompartilhar");
		Assert.Equal("Compartilhar", Application.loadedLevelName);
		Printed();
		Click("Facebook");
		Assert.Equal("url: http://www.facebook.com/sharer.php?u=http%3a%2f%2fwww.drinkbrand.example\n", Printed());
		Click("Twitter");
		string twitter = Printed();
		Assert.StartsWith("url: http://twitter.com/share?text=Eu+estou+jogando", twitter);
		Assert.EndsWith("voc%c3%aa+tamb%c3%a9m%2c+saiba+mais+em+&url=http%3a%2f%2fwww.drinkbrand.example\n", twitter);
		Click("Voltar");
		// Going back after winning level 7 leads to Cenario8; with LEVEL_ACTUAL at 20 it leads to
		// Menus.
		Assert.Equal("Cenario8", Application.loadedLevelName);
		Constantes.LEVEL_ACTUAL = 20;
		Do("load Compartilhar");
		Click("Voltar");
		Assert.Equal("Menus", Application.loadedLevelName);
	}

	[Fact]
	public void ShareCreatesAWebViewAndASecondShareTearsTheFirstDown()
	{
		Do("load Compartilhar", "send ViewControllerManager Share http://a.example/?x=1");
		ViewControllerManager manager = Get<ViewControllerManager>("ViewControllerManager");
		WebViewController first = manager.webViewController;
		Assert.True(first.Visible);
		Do("send ViewControllerManager Share http://b.example/");
		WebViewController second = manager.webViewController;
		Assert.True(second.Visible);
		// A second Share hides the first web view and replaces it on the manager.
		Assert.False(first.Visible);
		// The torn-down view throws on Push.
		Assert.Throws<NullReferenceException>(() => first.Push());
		PInvokeWrapper.QueryResultAt(manager.Share, (QueryType)0, "a", "b");
		Do("load Menus");
		// Loading another scene tears down the remaining view as well.
		Assert.Throws<NullReferenceException>(() => second.Pop());
	}
}
