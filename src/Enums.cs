/// <summary>
/// Shared state enums. LevelStates runs from Locked up to gold, so progress code compares states
/// with &gt;.
/// </summary>
public class Enums
{
	public enum CannonStates { Actived, NewAvailable, Locked }
	public enum LevelStates { Locked, Unlocked_NoMedal, Unlocked_CopperMedal, Unlocked_SilverMedal, Unlocked_GoldMedal }
	public enum ArrowShotsMedal { Copper, Silver, Gold }
	
	public enum Rotations { Left, Right }
}
