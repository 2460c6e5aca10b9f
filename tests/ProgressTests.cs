/*
 * Plays part of the game in-process, then starts the built program again as a separate dotnet
 * process on the same data folder and types commands into it, checking that sound, pieces and
 * level progress saved by the first run are read back.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

public class ProgressTests : Play
{
	/// <summary>Starts the example as a program of its own on the same data folder and types the commands.</summary>
	private string SecondRun(params string[] commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(Game).Assembly.Location + "\" \"" + data + "\"");
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		using (Process program = Process.Start(start))
		{
			program.StandardInput.Write(string.Join("\n", commands) + "\n");
			// Closing standard input ends the commands; ReadToEnd then returns once the program
			// closes its output.
			program.StandardInput.Close();
			return program.StandardOutput.ReadToEnd();
		}
	}

	[Fact]
	public void ASecondRunReadsBackLevelsSoundAndPieces()
	{
		Click("Jogar");
		Click("Som");
		Do("load Cenario3");
		Shoot(Win);
		string miss = "down 80 54\ndrag " + Rest + "\nup " + Rest + "\nwait 90";
		string second = SecondRun("show Som", "click 240 160", "click 240 128", "show Peca3", "load Cenario3", "show Letra",
			miss, miss, miss, "down 80 54", "drag " + Win, "up " + Win, "wait 90");
		Assert.DoesNotContain("sound: play", second);
		Assert.Matches("Som: .* material SomDesligado", second);
		Assert.Contains("Peca3: active", second);
		Assert.Contains("Letra: inactive", second);
		// The second run's later win keeps level 3 at the first run's gold and unlocks level 4.
		Assert.Equal(Enums.LevelStates.Unlocked_GoldMedal, Serializador.DeserializeGameDataFromXML().GetLevelState(3));
		Assert.Equal(Enums.LevelStates.Unlocked_NoMedal, Serializador.DeserializeGameDataFromXML().GetLevelState(4));
	}
}
