public enum eGameMode {
	Training,
	Normal,
	FreeStyle
}

public enum eGameState {
	Stopped,
	Paused,
	Playing
}

public enum eGuitarDirection {
	RightHanded = 0,
	LeftHanded = 1
}

public enum eGuitarRotation {
	Normal,
	Rotate180
}

/// <summary>
/// An entry of a loaded leaderboard (PGEvents.GCLeaderboardLoaded).
/// </summary>
public class PGPlayer {
}

/// <summary>
/// Where PGDataStore keeps its data when it is not a file; the caller of PGDataStore hands it in.
/// </summary>
public interface IPGDataStoreProvider {
	void Save(string filename, string data);
	string Load(string filename);
}
