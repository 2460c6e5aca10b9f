/*
 * Xunit tests that drive each level through Play's typed commands, every test starting from a
 * fresh game at Menus in its own data folder. They press on Canhao1, drag, release and let frames
 * run. They then check the aiming line, the shot counter and medal, saved level states, letter
 * pieces, level-end buttons and moving props, reading results from materials, texture names, text
 * meshes, GameData, Preferences and the save file read back from disk.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void DragFromTheReceiverAimsAndReleaseFiresOnce()
	{
		// A plain click on the cannon, with no drag between press and release, fires nothing.
		Do("load Cenario1", "click 80 54");
		Assert.Equal(0, Count("Projetil(Clone)"));
		LineRenderer line = Get<LineRenderer>("Canhao1");
		Do("down 80 54", "drag 176 112");
		Assert.Equal(new Vector3(-2, -1.5f, -5.5f).ToString(), line.positions[1].ToString());
		// The expected green is 1 - 3.5/16 = 0.78125, compared to two decimals.
		Assert.Equal(1 - 3.5f / 16, line.startColor.g, 2);
		// With precision 0 the cannon's z angle is compared after rounding to whole degrees.
		Assert.Equal(301, Find("Canhao1").transform.eulerAngles.z, 0);
		Do("drag 40 100");
		// This drag direction lies outside the enabled angle intervals, so the line turns grey.
		Assert.Equal(Color.gray, line.startColor);
		Do("drag 176 112", "up 176 112");
		Rigidbody shot = Find("Projetil(Clone)").rigidbody;
		Assert.Equal(6, shot.velocity.x, 2);
		// Gravity has already acted once: Physics.Step adds gravity times the step length to the
		// velocity before moving, so y is 2 × 1.8125 = 3.625 less 9.81 × Game.FrameLength.
		Assert.Equal(2 * 1.8125f - 9.81f * Game.FrameLength, shot.velocity.y, 3);
		Assert.True(Find("LinhaAnterior").renderer.enabled);
		Assert.Equal("CanhaoInativo", Find("Canhao1/CanhaoLimao/Armature/Plane").renderer.material.mainTexture.name);
		Do("down 80 54", "drag " + Win, "up " + Win);
		// While the first shot is still out, a second drag and release adds no projectile.
		Assert.Equal(1, Count("Projetil(Clone)"));
	}

	[Fact]
	public void ShotsEndAtRestOnAnotherCannonInTheRingOrPastThePit()
	{
		Do("load Cenario1", "wait 50");
		Assert.Null(Find("Caixa"));
		// A shot left to rest is removed and Canhao1 can draw its line again, while the counter
		// still reads 3.
		Shoot(Rest);
		Assert.Null(Find("Projetil(Clone)"));
		Assert.Equal("3", Text("Number"));
		Assert.True(Get<LineDrawer>("Canhao1").isLinedrawingEnabled);
		Shoot(OntoCanhao2);
		Assert.Equal("3", Text("Number"));
		Assert.Same(Find("Canhao2"), Get<SceneProperties>("SceneController").ActiveCannon);
		Assert.True(Get<LineDrawer>("Canhao2").isLinedrawingEnabled);
		Do("load Cenario1");
		Shoot(IntoRing, 30);
		Assert.Null(Find("Projetil(Clone)"));
		Assert.Equal("3", Text("Number"));
		// After 105 frames the projectile is still in the scene, inside the box x 6.5 to 7.5, y -4
		// to -3.
		Shoot(OverTheBasket, 105);
		Assert.InRange(Find("Projetil(Clone)").transform.position.y, -4, -3);
		Assert.InRange(Find("Projetil(Clone)").transform.position.x, 6.5f, 7.5f);
	}

	[Fact]
	public void MissesSpendGoldThenSilverThenBronzeAndTheLastReloads()
	{
		Do("load Cenario2");
		// Cenario2 starts with 4 shots and gold; two misses leave 2 and silver, and a third gives
		// bronze.
		Assert.Equal("4", Text("Number"));
		Assert.Equal("MedalhaOuro", Material("Medal"));
		Shoot(Rest);
		Shoot(Rest);
		Assert.Equal("2", Text("Number"));
		Assert.Equal("MedalhaPrata", Material("Medal"));
		Shoot(Rest);
		Assert.Equal("MedalhaBronze", Material("Medal"));
		// Discards earlier output, so the next check sees only what the fourth miss prints.
		Printed();
		Shoot(Rest);
		// The last miss reloads the level through the Loading scene, which resets the counter to
		// 4.
		Assert.Contains("scene: Loading\nscene: Cenario2\n", Printed());
		Assert.Equal("4", Text("Number"));
	}

	[Fact]
	public void ReachingLevelEndShowsTheMedalAndSavesProgress()
	{
		Do("load Cenario2");
		Shoot(Rest);
		Shoot(Rest);
		Shoot(Win);
		Assert.Equal("MedalhaPrata", Material("LevelComplete(Clone)/Medalha"));
		GameData saved = Serializador.DeserializeGameDataFromXML();
		Assert.Equal(Enums.LevelStates.Unlocked_SilverMedal, saved.GetLevelState(2));
		Assert.Equal(Enums.LevelStates.Unlocked_NoMedal, saved.GetLevelState(3));
	}

	[Fact]
	public void SavingNeverDowngradesAndUnlocksOnlyBelowLevel20()
	{
		Do("load Cenario2");
		GameData.GetInstance().SetLevelState(2, Enums.LevelStates.Unlocked_GoldMedal);
		GameData.GetInstance().SetLevelState(3, Enums.LevelStates.Unlocked_SilverMedal);
		Shoot(Rest);
		Shoot(Rest);
		Shoot(Rest);
		Shoot(Win);
		// A weaker result does not overwrite the stored gold, and level 3's better state is not
		// reset to Unlocked_NoMedal.
		Assert.Equal(Enums.LevelStates.Unlocked_GoldMedal, Serializador.DeserializeGameDataFromXML().GetLevelState(2));
		Assert.Equal(Enums.LevelStates.Unlocked_SilverMedal, Serializador.DeserializeGameDataFromXML().GetLevelState(3));
		Do("load Cenario20");
		Printed();
		Shoot(Win);
		Assert.DoesNotContain("exception", Printed());
		Assert.Equal(Enums.LevelStates.Unlocked_GoldMedal, Serializador.DeserializeGameDataFromXML().GetLevelState(20));
	}

	[Fact]
	public void TheLetterGivesItsPieceWhosePopupLeadsToLevelComplete()
	{
		Do("load Cenario3");
		Shoot(Win);
		Assert.True(Get<SceneProperties>("SceneController").GotLetter);
		Assert.True(Preferences.GetInstance().Piece_3);
		Assert.Equal("Peca3", Material("PopupConquista(Clone)/Peca"));
		Click("Conquista");
		Assert.Null(Find("PopupConquista(Clone)"));
		Assert.Equal("MedalhaOuro", Material("LevelComplete(Clone)/Medalha"));
		Do("load Cenario3");
		// Once the piece is taken, the letter stays hidden when the level is loaded again.
		Assert.False(Find("Letra").active);
		Do("load Menus");
		Click("Jogar");
		Click("Conquistas");
		Assert.True(Find("Peca3").active);
		Assert.False(Find("Peca1").active);
	}

	[Fact]
	public void EachPieceLevelHoldsTheLetterAndShowsItsOwnPiece()
	{
		// Indexed by level number, index 0 unused; 0 means no letter, so pieceOf[8] = 1 means
		// Cenario8 holds piece 1.
		int[] pieceOf = { 0, 0, 0, 3, 0, 0, 6, 0, 1, 0, 0, 4, 0, 2, 0, 0, 5 };
		for (int level = 1; level <= 16; level++)
		{
			Do("load Cenario" + level);
			Assert.Equal(pieceOf[level] > 0, Find("Letra") != null);
			if (pieceOf[level] == 0)
				continue;
			Shoot(Win);
			Assert.Equal("Peca" + pieceOf[level], Material("PopupConquista(Clone)/Peca"));
			// Reads the field Piece_N by reflection, because its name depends on the piece number.
			Assert.True((bool)typeof(Preferences).GetField("Piece_" + pieceOf[level]).GetValue(Preferences.GetInstance()));
		}
	}

	[Fact]
	public void NextLevelButtonLeadsOnAndLevel20EndsTheGame()
	{
		Do("load Cenario5");
		Shoot(Win);
		Click("BotaoProximo");
		Assert.Equal("Cenario6", Application.loadedLevelName);
		Do("load Cenario20");
		Shoot(Win);
		Click("BotaoProximo");
		Assert.Null(Find("LevelComplete(Clone)"));
		// After level 20 the next button gives the game-win popup instead of level complete, and
		// its click returns to Menus.
		Click("PopupGameWin(Clone)");
		Assert.Equal("Menus", Application.loadedLevelName);
	}

	[Fact]
	public void AnglesOutsideTheEnabledIntervalsGreyTheLine()
	{
		Do("load Cenario1", "down 80 54");
		LineDrawer drawer = Get<LineDrawer>("Canhao1");
		LineRenderer line = Get<LineRenderer>("Canhao1");
		Do("drag 200 54");
		Assert.NotEqual(Color.gray, line.startColor);
		Do("drag 40 20");
		Assert.Equal(Color.gray, line.startColor);
		drawer.INTERVALO_2_ENABLED = true;
		drawer.INTERVALO_2_MIN_ANGLE = 180;
		drawer.INTERVALO_2_MAX_ANGLE = 270;
		Do("drag 40 21");
		Assert.NotEqual(Color.gray, line.startColor);
		drawer.INTERVALO_1_ENABLED = false;
		// With interval 1 off, the direction that was allowed before turns grey.
		Do("drag 176 112");
		Assert.Equal(Color.gray, line.startColor);
		drawer.INTERVALO_2_ENABLED = false;
		Do("drag 40 22");
		Assert.Equal(Color.gray, line.startColor);
	}

	[Fact]
	public void OnlyADragLongerThan08Fires()
	{
		// A 25-pixel drag does not fire and a 27-pixel one does, so the threshold falls between
		// them on screen.
		Do("load Cenario1", "down 80 54", "drag 105 54", "up 105 54");
		Assert.Equal(0, Count("Projetil(Clone)"));
		Do("down 80 54", "drag 107 54", "up 107 54");
		Assert.Equal(1, Count("Projetil(Clone)"));
	}

	[Fact]
	public void PropsMoveSwapAndVanishAndNarrowScreensGetA3To2Viewport()
	{
		Do("load Cenario1");
		Assert.Null(Find("Limao"));
		Assert.Equal("PczinTela1", Find("Pczin").renderer.material.mainTexture.name);
		Do("wait 120");
		// The platform rests for 120 frames, moves left by frame 140 and right by frame 360, while
		// Pczin's texture switches to its second screen and back.
		Assert.Equal(0, Get<Rigidbody>("Plataforma").velocity.magnitude);
		Do("wait 20");
		Assert.Equal(-1, Get<Rigidbody>("Plataforma").velocity.x);
		Do("wait 20");
		Assert.Equal("PczinTela2", Find("Pczin").renderer.material.mainTexture.name);
		Do("wait 200");
		Assert.Equal(1, Get<Rigidbody>("Plataforma").velocity.x);
		Assert.Equal("PczinTela1", Find("Pczin").renderer.material.mainTexture.name);
		Assert.Equal(new Rect(0, 0, 480, 320), Camera.main.pixelRect);
		Do("screen 1024 768", "load Cenario1");
		// At 1024 by 768 the viewport keeps 3:2: height 1024 / 1.5 ≈ 682.7 and y offset (768 -
		// 682.7) / 2 ≈ 42.7, centering the band; Dispose restores 480 by 320.
		Assert.Equal(new Rect(0, (768 - 1024 / 1.5f) / 2, 1024, 1024 / 1.5f), Camera.main.pixelRect);
		Get<MovingPlatform>("Plataforma").SpeedY = 1;
		Get<MovingPlatform>("Plataforma").MaxY = 9;
		Do("wait 1");
		Assert.Equal(new Vector3(1, 1, 0), Get<Rigidbody>("Plataforma").velocity);
	}
}
