/*
 * Xunit tests of the menus, level selection and intro, each starting at Menus through Play's
 * constructor; they press buttons at their screen positions and check scenes loaded, materials,
 * camera moves and logged mouse events.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void LoadSceneGoesThroughLoading()
	{
		Printed();
		Util.LoadScene("Cenario5");
		Do("wait 1");
		// Util.LoadScene goes through the Loading scene; after one frame both scene lines have
		// been printed.
		Assert.StartsWith("scene: Loading\nscene: Cenario5\n", Printed());
		Assert.Equal("Cenario5", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsPlayTheWaveAndMoveTheCamera()
	{
		Do("down " + At("Jogar"));
		Assert.Equal("JogarPressionado", Material("Jogar"));
		Do("up " + At("Jogar"));
		Assert.Equal("Jogar", Material("Jogar"));
		Assert.Equal(3, Camera.main.transform.position.x);
		Click("Conquistas");
		Assert.Equal(9, Camera.main.transform.position.x);
		Click("VoltarConquistas");
		Click("Niveis");
		Assert.Equal(6, Camera.main.transform.position.x);
		Click("VoltarNiveis");
		Click("Voltar");
		Assert.Equal(0, Camera.main.transform.position.x);
	}

	[Fact]
	public void LevelSelectionCollidersOpenTheirScenes()
	{
		// Pairs of collider name and the scene it opens; Fase1 leads to the intro rather than
		// straight to Cenario1.
		string[,] routes = { { "Fase1", "IntroChisto" }, { "Fase2", "Cenario2" }, { "Fase20", "Cenario20" }, { "Proximo", "Cenario1" }, { "Sair", "LevelSelection" }, { "Reiniciar", "LevelSelection" } };
		for (int i = 0; i < routes.GetLength(0); i++)
		{
			Do("load LevelSelection");
			Printed();
			Do("down " + At(routes[i, 0]));
			Assert.StartsWith("scene: Loading\nscene: " + routes[i, 1] + "\n", Printed());
		}
		Do("load LevelSelection", "down " + At("Quit"));
		Assert.True(Host.quit);
	}

	[Fact]
	public void IntroButtonsOpenTheirScenesThroughLoading()
	{
		string[,] routes = { { "Pular", "Menus" }, { "Seguinte", "Cenario1" }, { "Sair", "LevelSelection" } };
		for (int i = 0; i < routes.GetLength(0); i++)
		{
			Do("load IntroChisto");
			Printed();
			Click(routes[i, 0]);
			Assert.StartsWith("scene: Loading\nscene: " + routes[i, 1] + "\n", Printed());
		}
	}

	[Fact]
	public void DraggingOffAButtonSendsMouseOutAndNoRelease()
	{
		Printed();
		Do("down " + At("Jogar"), "drag 10 10", "up " + At("Jogar"));
		// Leaving the pressed button logs CustomMouseOut, and the later release on it changes no
		// material and moves no camera.
		Assert.Equal("log: CustomMouseDown\nlog: CustomMouseOut\n", Printed());
		Assert.Equal("Jogar", Material("Jogar"));
		Assert.Equal(0, Camera.main.transform.position.x);
		Do("down " + At("Jogar"), "up 10 10");
		// Releasing away from the button logs only the press.
		Assert.Equal("log: CustomMouseDown\n", Printed());
	}
}
