/// <summary>
/// Which of BuggyCar's wheels the engine drives.
/// </summary>
public enum JWheelDrive {
	Front,
	Back,
	All
}
