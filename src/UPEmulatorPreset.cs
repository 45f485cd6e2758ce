/*
 * Holds a named device setup: platform, edition, iOS device and orientation, OS version, and
 * screen size. The constructors differ only in which values come from arguments. Any value not
 * passed in falls back to Unknown, All, "1.0.0" or -1.
 */
using UnityEngine;

public class UPEmulatorPreset {

	public string PresetName { get; set; }
	public eUniPlatform Platform { get; set; }
	public eUniEdition Edition { get; set; }
	public eiOSDevice IOSDevice { get; set; }
	public eiOSOrientations IOSOrientations { get; set; }
	public string OSVersion { get; set; }
	public int ScreenWidth { get; set; }
	public int ScreenHeight { get; set; }
	
	public UPEmulatorPreset()
	{
		PresetName = "Untitled Preset";
        Platform = eUniPlatform.Unknown;
        Edition = eUniEdition.All;
        IOSDevice = eiOSDevice.Unknown;
        IOSOrientations = eiOSOrientations.Unknown;
        OSVersion = "1.0.0";
        // Both screen sizes start at -1, a value no real resolution can have.
        ScreenWidth = -1;
        ScreenHeight = -1;
	}

	public UPEmulatorPreset(string presetName)
	{
		PresetName = presetName;
		Platform = eUniPlatform.Unknown;
        Edition = eUniEdition.All;
        IOSDevice = eiOSDevice.Unknown;
        IOSOrientations = eiOSOrientations.Unknown;
        OSVersion = "1.0.0";
        ScreenWidth = -1;
        ScreenHeight = -1;
	}
		
	public UPEmulatorPreset(string presetName, eUniPlatform platform, eUniEdition edition, eiOSOrientations iosorientation, string osversion, int screenwidth, int screenheight)
	{
		PresetName = presetName;
		Platform = platform;
		Edition = edition;
		// This overload takes an orientation but no device, so the device stays Unknown.
		IOSDevice = eiOSDevice.Unknown;		
		IOSOrientations = iosorientation;
		OSVersion = osversion;
		ScreenWidth = screenwidth;
		ScreenHeight = screenheight;
	}
	
	public UPEmulatorPreset(string presetName, eUniPlatform platform, eUniEdition edition, string osversion, int screenwidth, int screenheight)
	{
		PresetName = presetName;
		Platform = platform;
		Edition = edition;
		IOSDevice = eiOSDevice.Unknown;		
		IOSOrientations = eiOSOrientations.Unknown;		
		OSVersion = osversion;
		ScreenWidth = screenwidth;
		ScreenHeight = screenheight;
	}
		
	public UPEmulatorPreset(string presetName, eUniPlatform platform, eUniEdition edition, eiOSDevice iosdevice, eiOSOrientations iosorientation, string osversion)
	{
		PresetName = presetName;
		Platform = platform;
		Edition = edition;
		IOSDevice = iosdevice;
		IOSOrientations = iosorientation;
		OSVersion = osversion;
		// When a device is given, the screen size is not taken from arguments. It comes from that
		// device's resolution through UPUtils, so width and height always match the chosen device.
		UniScreenRes res = UPUtils.GetiOSDeviceResolution(iosdevice);
		ScreenWidth = res.width;
		ScreenHeight = res.height;
	}
}
