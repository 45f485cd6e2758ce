/// <summary>
/// Enumerations naming platforms, iOS devices, versions, orientations and screen types, screen
/// resolutions and aspect ratios, plus option sets for properties, comparison and joining
/// operators, group types, delays, game object actions, scene loading and transform edits, with a
/// width-and-height struct; none of them carries any behaviour.
/// </summary>
public enum eUniPlatform {
	Unknown, iOS, MacOSX, Windows, Windows8Phone, WindowsMetro, Android, Linux, Blackberry10, NaCL,
	FlashPlayer, XBOX, PS3, WebPlayer, Editor, Custom, Wii
}

public enum eUniEdition { All }

public enum eiOSDevice {
	Unknown, NonIOSDevice,
	iPhone_Org, iPhone3G, iPhone3GS, iPhone4, iPhone4S, iPhone5, iPhone5S, iPhone5C,
	iPodTouch1G, iPodTouch2G, iPodTouch3G, iPodTouch4G, iPodTouch5G,
	iPad, iPad2G, iPad3G, iPad4G, iPadAir, iPadMini1G, iPadMini2G
}

public enum eiOSOrientations { Unknown, AutoRotation, Landscape, LandscapeRight, Portrait, UpsideDown }

/// <summary>
/// NonIOS is 0 and Unknown comes last, after iOS8, unlike eiOSDevice, where Unknown is 0.
/// </summary>
public enum eiOSVersion { NonIOS, iOS3, iOS4, iOS5, iOS6, iOS7, iOS8, Unknown }

public enum eiOSScreenType { Retina, NonRetina }

public enum eScreenResolution {
	screen_320x480, screen_640x960, screen_640x1136, screen_768x1024, screen_1536x2048,
	screen_240x320, screen_480x800, screen_540x960, screen_640x480, screen_800x600, screen_1024x768,
	screen_1280x800, screen_1280x720, screen_1280x1024, screen_1366x768, screen_1440x900,
	screen_1680x1050, screen_1920x1080, screen_1920x1200, screen_2560x1440, screen_2560x1600,
	screen_2880x1800, screen_NonCommon
}

public enum eAspectRatio {
	aspect_3x2, aspect_2x3, aspect_4x3, aspect_3x4, aspect_5x4, aspect_4x5, aspect_5x3, aspect_3x5,
	aspect_16x9, aspect_9x16, aspect_16x10, aspect_10x16, aspect_Unknown
}

public struct UniScreenRes {
	public int width;
	public int height;
}

/// <summary>
/// Has one value for each of eUniPlatform, eiOSDevice, eiOSVersion, eiOSOrientations,
/// eiOSScreenType, eScreenResolution and eAspectRatio; eUniEdition has none.
/// </summary>
public enum eUPProperty { Platform, iOSDevice, iOSVersion, iOSOrientation, iOSScreenType, ScreenResolution, AspectRatio }

public enum eUPOperatorFirst { Equal, NotEqual }

public enum eUPOperatorLast { OR, AND }

public enum eGroupType { Restrict, Action }

public enum eGroupIcon { }

public enum eUPDelayType { None, Custom }

public enum eUPGameObjectType { GameObject, Component }

public enum eUPGameObjectAction { DestroyObject, DisableObject, EnableObject, SendMessage, SendMessageUpwards }

public enum eUPSceneLoadOptions { Normal, Async, Additive, AdditiveAsync }

public enum eUPTransformAType { Position, Rotation, Scale }

public enum eUPMathOps { Set, Add, Multiply }
