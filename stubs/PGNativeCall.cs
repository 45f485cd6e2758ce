// Stand-in for the native plug-in call (PGNativeCall). There is no device here, so the companion
// app is never installed.
public static class PGNativeCall
{
	public static bool _CheckFinalGuitar() { return false; }
}
