using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UP Class.
/// </summary>
public static class UniPlatform
{
    public static double UPVersion = 1.01;
    public static string UPRelease = "Beta 1";


    #region Platform related
    /// <summary>
    /// Gets the platform.
    /// </summary>
    /// <value>
    /// The platform.
    /// </value>
    public static eUniPlatform platform
    {
        // Only RuntimePlatform values listed here map to a platform; any other runtime, including
        // newer ones, falls through to Unknown, and GetFileSuffix_Platform then returns an empty
        // string.
        get{
            eUniPlatform UP = eUniPlatform.Unknown;

            // The mapping is recomputed on every read and nothing is cached, so callers in a loop
            // pay for the switch and the log call each time.
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer: UP = eUniPlatform.iOS; break;
                case RuntimePlatform.OSXPlayer: UP = eUniPlatform.MacOSX; break;
                case RuntimePlatform.WindowsPlayer: UP = eUniPlatform.Windows; break;
                case RuntimePlatform.WP8Player: UP = eUniPlatform.Windows8Phone; break;
                // All three Metro targets, ARM included, collapse into WindowsMetro here.
                case RuntimePlatform.MetroPlayerARM:
                case RuntimePlatform.MetroPlayerX64:
                case RuntimePlatform.MetroPlayerX86: UP = eUniPlatform.WindowsMetro; break;
                case RuntimePlatform.Android: UP = eUniPlatform.Android; break;
                case RuntimePlatform.LinuxPlayer: UP = eUniPlatform.Linux; break;
                case RuntimePlatform.BB10Player: UP = eUniPlatform.Blackberry10; break;
                case RuntimePlatform.NaCl: UP = eUniPlatform.NaCL; break;
                case RuntimePlatform.FlashPlayer: UP = eUniPlatform.FlashPlayer; break;
                case RuntimePlatform.XBOX360: UP = eUniPlatform.XBOX; break;
                case RuntimePlatform.PS3: UP = eUniPlatform.PS3; break;
                case RuntimePlatform.OSXWebPlayer:
                case RuntimePlatform.WindowsWebPlayer: UP = eUniPlatform.WebPlayer; break;
                // Both editor hosts report Editor rather than their desktop OS, so a Restrict
                // group that lists only MacOSX or Windows destroys its object when played in the
                // editor.
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.WindowsEditor: UP = eUniPlatform.Editor; break;
                default: UP = eUniPlatform.Unknown; break;
            }

            UPUtils.Log("Platform:"+UP.ToString());
            return UP;
        }
    }
    #endregion

    #region Unity Utilities
    /// <summary>
    /// Gets a value indicating whether this instance is editor.
    /// </summary>
    /// <value><c>true</c> if this instance is editor; otherwise, <c>false</c>.</value>
    public static bool isEditor{
        get{
            return UnityEngine.Application.isEditor;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is player.
    /// </summary>
    /// <value><c>true</c> if this instance is player; otherwise, <c>false</c>.</value>
    public static bool isPlayer{
        get{
            // True on every non-editor runtime, including web and console players, not only
            // desktop builds.
            return !isEditor;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is web player.
    /// </summary>
    /// <value><c>true</c> if this instance is web player; otherwise, <c>false</c>.</value>
    public static bool isWebPlayer{
        get{
            return UnityEngine.Application.isWebPlayer;
        }
    }
    #endregion

    #region Is OS flags.
    /// <summary>
    /// Gets a value indicating whether this instance is iO.
    /// </summary>
    /// <value><c>true</c> if this instance is iO; otherwise, <c>false</c>.</value>
    public static bool isiOS{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is android.
    /// </summary>
    /// <value><c>true</c> if this instance is android; otherwise, <c>false</c>.</value>
    public static bool isAndroid{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.Android);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is black berry.
    /// </summary>
    /// <value><c>true</c> if this instance is black berry; otherwise, <c>false</c>.</value>
    public static bool isBlackBerry{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.BB10Player);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is WP8.
    /// </summary>
    /// <value><c>true</c> if this instance is WP8; otherwise, <c>false</c>.</value>
    public static bool isWP8{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.WP8Player);
        }
    }

    /// <summary>
    /// Not yet supported.
    /// </summary>
    /// <value><c>true</c> if this instance is tizen; otherwise, <c>false</c>.</value>
    public static bool isTizen{
        get{
            return false;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is mobile.
    /// </summary>
    /// <value><c>true</c> if this instance is mobile; otherwise, <c>false</c>.</value>
    public static bool isMobile{
        get{
            // Tizen is not included, and isTizen always returns false anyway.
            return (isiOS || isAndroid || isWP8 || isBlackBerry);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is windows.
    /// </summary>
    /// <value><c>true</c> if this instance is windows; otherwise, <c>false</c>.</value>
    public static bool isWindows{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer || UnityEngine.Application.platform == RuntimePlatform.MetroPlayerX64 || UnityEngine.Application.platform == RuntimePlatform.MetroPlayerX86 || UnityEngine.Application.platform == RuntimePlatform.MetroPlayerARM);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is windows classic.
    /// </summary>
    /// <value><c>true</c> if this instance is windows classic; otherwise, <c>false</c>.</value>
    public static bool isWindowsClassic{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is windows8.
    /// </summary>
    /// <value><c>true</c> if this instance is windows8; otherwise, <c>false</c>.</value>
    public static bool isWindows8{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.MetroPlayerX64 || UnityEngine.Application.platform == RuntimePlatform.MetroPlayerX86 || UnityEngine.Application.platform == RuntimePlatform.MetroPlayerARM);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is windows metro.
    /// </summary>
    /// <value><c>true</c> if this instance is windows metro; otherwise, <c>false</c>.</value>
    public static bool isWindowsMetro{
        get{
            return isWindows8;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is linux.
    /// </summary>
    /// <value><c>true</c> if this instance is linux; otherwise, <c>false</c>.</value>
    public static bool isLinux{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.LinuxPlayer);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is mac os X.
    /// </summary>
    /// <value><c>true</c> if this instance is mac os X; otherwise, <c>false</c>.</value>
    public static bool isOSX{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.OSXPlayer);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is stand alone.
    /// </summary>
    /// <value><c>true</c> if this instance is stand alone; otherwise, <c>false</c>.</value>
    public static bool isStandAlone{
        get{
            // Built on isWindows, so a Metro player counts as standalone.
            return (isWindows || isOSX || isLinux);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is nacl.
    /// </summary>
    /// <value><c>true</c> if this instance is nacl; otherwise, <c>false</c>.</value>
    public static bool isNaCl{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.NaCl);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is flash.
    /// </summary>
    /// <value><c>true</c> if this instance is flash; otherwise, <c>false</c>.</value>
    public static bool isFlash{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.FlashPlayer);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is p s3.
    /// </summary>
    /// <value><c>true</c> if this instance is p s3; otherwise, <c>false</c>.</value>
    public static bool isPS3{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.PS3);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is xBO x 360.
    /// </summary>
    /// <value><c>true</c> if this instance is xBO x 360; otherwise, <c>false</c>.</value>
    public static bool isXBOX360{
        get{
            return (UnityEngine.Application.platform == RuntimePlatform.XBOX360);
        }
    }
    #endregion

    #region Device
    /// <summary>
    /// Gets the device.
    /// </summary>
    /// <value>
    /// The device.
    /// </value>
    public static eiOSDevice Device{
        get{
            // Always NonIOSDevice, even on iOS, so an iOSDevice expression with Equal matches only
            // when its value is NonIOSDevice.
            return eiOSDevice.NonIOSDevice;
        }
    }
    #endregion

    #region is Device
    /// <summary>
    /// Gets a value indicating whether this instance is i phone.
    /// </summary>
    /// <value><c>true</c> if this instance is i phone; otherwise, <c>false</c>.</value>
    public static bool isiPhone{
        get{
            // Always false, so on iOS GetFileSuffix_iOS gets no device name and isiPhoneRetina is
            // always false.
            return false;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is i pad.
    /// </summary>
    /// <value><c>true</c> if this instance is i pad; otherwise, <c>false</c>.</value>
    public static bool isiPad{
        get{
            return false;
        }
    }
    #endregion
    #region iPad Gen
    /// <summary>
    /// Gets a value indicating whether this instance is i pad new gen.
    /// </summary>
    /// <value><c>true</c> if this instance is i pad new gen; otherwise, <c>false</c>.</value>
    public static bool isiPadNewGen{
        get{
            return false;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is i pad old gen.
    /// </summary>
    /// <value><c>true</c> if this instance is i pad old gen; otherwise, <c>false</c>.</value>
    public static bool isiPadOldGen{
        get{
            return false;
        }
    }
    #endregion

    #region iOS Screen
    /// <summary>
    /// Gets the type of the screen.
    /// </summary>
    /// <value>
    /// The type of the screen.
    /// </value>
    public static eiOSScreenType ScreenType{
        get{
            // isRetina is always false, so this always yields NonRetina.
            return isRetina ? eiOSScreenType.Retina : eiOSScreenType.NonRetina;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is retina.
    /// </summary>
    /// <value><c>true</c> if this instance is retina; otherwise, <c>false</c>.</value>
    public static bool isRetina{
        get{
            return false;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is i phone retina.
    /// </summary>
    /// <value><c>true</c> if this instance is i phone retina; otherwise, <c>false</c>.</value>
    public static bool isiPhoneRetina{
        get{
            return (isiPhone && isRetina);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is i pad retina.
    /// </summary>
    /// <value><c>true</c> if this instance is i pad retina; otherwise, <c>false</c>.</value>
    public static bool isiPadRetina{
        get{
            return (isiPad && isRetina);
        }
    }
    #endregion
    #region iPhone Gen
    /// <summary>
    /// Gets a value indicating whether this instance is i phone new gen.
    /// </summary>
    /// <value><c>true</c> if this instance is i phone new gen; otherwise, <c>false</c>.</value>
    public static bool isiPhoneNewGen{
        get{
            return false;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is i phone old gen.
    /// </summary>
    /// <value><c>true</c> if this instance is i phone old gen; otherwise, <c>false</c>.</value>
    public static bool isiPhoneOldGen{
        get{
            return false;
        }
    }
    #endregion

    #region Screen related
    /// <summary>
    /// Gets the screen resolution.
    /// </summary>
    /// <value>
    /// The screen resolution.
    /// </value>
    public static eScreenResolution ScreenResolution{
        get{ 
            // The struct is a local whose two fields are both assigned before use, which C#
            // requires for an unassigned struct.
            UniScreenRes screenRes;
            screenRes.width = UnityEngine.Screen.width;
            screenRes.height = UnityEngine.Screen.height;
            UPUtils.Log("screenRes:"+GetScreenResFromEnum(screenRes));
            // Only exact width and height pairs from GetScreenResFromEnum match; a rotated screen
            // such as 480x320 gives screen_NonCommon because the order of the two numbers matters.
            return GetScreenResFromEnum(screenRes);
        }
    }

    /// <summary>
    /// Compare the screen width and height.
    /// </summary>
    /// <returns><c>true</c> if this instance is screen the specified width height; otherwise, <c>false</c>.</returns>
    /// <param name="width">Screen width.</param>
    /// <param name="height">Screen height.</param>
    public static bool isScreen(int width, int height){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        // Exact match in the current orientation: isScreen(320, 480) is false on a 480x320
        // landscape screen.
        return (screenRes.width == width && screenRes.height == height);
    }

    /// <summary>
    /// Compare the screen width and height with known screen resolution.
    /// </summary>
    /// <returns><c>true</c> if this instance is screen the specified resolution; otherwise, <c>false</c>.</returns>
    /// <param name="resolution">Screen resolution enumerator.</param>
    public static bool isScreen(eScreenResolution resolution){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        UniScreenRes resolutionRes = GetScreenResFromEnum(resolution);
        // screen_NonCommon is not handled in the enum-to-size switch, so its size stays 0x0 and
        // this is true only on a 0x0 screen.
        return (screenRes.width == resolutionRes.width && screenRes.height == resolutionRes.height);    
    }

    /// <summary>
    /// Determines whether screen width and height is equal or greater the specified width height.
    /// </summary>
    /// <returns><c>true</c> if screen width and height is equal or greater the specified width height; otherwise, <c>false</c>.</returns>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    public static bool isScreenEqualOrGreater(int width, int height){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        // Both sides must pass: 1024x600 against 800x768 is false because the height is too small.
        return (screenRes.width >= width && screenRes.height >= height);
    }

    /// <summary>
    /// Determines whether screen width and height is equal or greater the specified screen resolution.
    /// </summary>
    /// <returns><c>true</c> if screen width and height is equal or greater the specified resolution; otherwise, <c>false</c>.</returns>
    /// <param name="resolution">Screen resolution enumerator.</param>
    public static bool isScreenEqualOrGreater(eScreenResolution resolution){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        UniScreenRes resolutionRes = GetScreenResFromEnum(resolution);
        // Against screen_NonCommon (0x0) this is true for any screen of non-negative size.
        return (screenRes.width >= resolutionRes.width && screenRes.height >= resolutionRes.height);
    }

    /// <summary>
    /// Determines whether screen width and height is greater the specified width height.
    /// </summary>
    /// <returns><c>true</c> if screen width and height is greater the specified width height; otherwise, <c>false</c>.</returns>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    public static bool isScreenGreater(int width, int height){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        // Strict on both sides: 1280x720 is not greater than 1280x600 because the widths are
        // equal.
        return (screenRes.width > width && screenRes.height > height);
    }

    /// <summary>
    /// Determines whether screen width and height is greater the specified screen resolution.
    /// </summary>
    /// <returns><c>true</c> if screen width and height is greater the specified resolution; otherwise, <c>false</c>.</returns>
    /// <param name="resolution">Screen resolution enumerator.</param>
    public static bool isScreenGreater(eScreenResolution resolution){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        UniScreenRes resolutionRes = GetScreenResFromEnum(resolution);
        // Against screen_NonCommon (0x0) this is true for any screen with a positive width and
        // height.
        return (screenRes.width > resolutionRes.width && screenRes.height > resolutionRes.height);
    }

    /// <summary>
    /// Determines whether screen width and height is equal or less the specified width height.
    /// </summary>
    /// <returns><c>true</c> if screen width and height is equal or less the specified width height; otherwise, <c>false</c>.</returns>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    public static bool isScreenEqualOrLess(int width, int height){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        // Both sides must pass, so a screen that is narrower but taller than the target gives
        // false.
        return (screenRes.width <= width && screenRes.height <= height);
    }

    /// <summary>
    /// Determines whether screen width and height is equal or less the specified screen resolution.
    /// </summary>
    /// <returns><c>true</c> if screen width and height is equal or less the specified resolution; otherwise, <c>false</c>.</returns>
    /// <param name="resolution">Screen resolution enumerator.</param>
    public static bool isScreenEqualOrLess(eScreenResolution resolution){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        UniScreenRes resolutionRes = GetScreenResFromEnum(resolution);
        // Against screen_NonCommon (0x0) this is true only when both sides are 0.
        return (screenRes.width <= resolutionRes.width && screenRes.height <= resolutionRes.height);
    }

    /// <summary>
    /// Determines whether screen width and height is less the specified width height.
    /// </summary>
    /// <returns><c>true</c> if screen width and height is less the specified width height; otherwise, <c>false</c>.</returns>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    public static bool isScreenLess(int width, int height){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        // Strict on both sides: a screen matching the target width gives false even when it is
        // shorter.
        return (screenRes.width < width && screenRes.height < height);
    }

    /// <summary>
    /// Determines whether screen width and height is less the specified screen resolution.
    /// </summary>
    /// <returns><c>true</c> if screen width and height is less the specified resolution; otherwise, <c>false</c>.</returns>
    /// <param name="resolution">Screen resolution enumerator.</param>
    public static bool isScreenLess(eScreenResolution resolution){
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        UniScreenRes resolutionRes = GetScreenResFromEnum(resolution);
        // Against screen_NonCommon (0x0) this is never true for a screen of non-negative size.
        return (screenRes.width < resolutionRes.width && screenRes.height < resolutionRes.height);
    }
    #endregion

    #region Aspect Ratio
    /// <summary>
    /// Gets the aspect ratio.
    /// </summary>
    /// <value>
    /// The aspect ratio.
    /// </value>
    public static eAspectRatio AspectRatio{
        get{
            return GetCurrentAspectRatio();
        }
    }

    /// <summary>
    /// Gets the current aspect ratio.
    /// </summary>
    /// <returns>
    /// The current aspect ratio.
    /// </returns>
    public static eAspectRatio GetCurrentAspectRatio(){
        // Ratio matching rounds to 2 decimals: 1920x1080 gives 1.78, which matches 16:9, while
        // 1366x768 also rounds to 1.78 and so counts as 16:9.
        UniScreenRes screenRes;
        screenRes.width = UnityEngine.Screen.width;
        screenRes.height = UnityEngine.Screen.height;
        UniAspectRatio aspectRatio = UPUtils.GetAspectRatio(screenRes.width, screenRes.height);
        UPUtils.Log("GetCurrentAspectRatio: " + aspectRatio.ToString());
        // Returns aspect_Unknown when no listed ratio matches the rounded value, for example 1.85.
        return aspectRatio.Ratio;
    }

    /// <summary>
    /// Calcs the aspect ratio.
    /// </summary>
    /// <returns>
    /// The aspect ratio.
    /// </returns>
    /// <param name='width'>
    /// Screen width.
    /// </param>
    /// <param name='height'>
    /// Screen height.
    /// </param>
    public static eAspectRatio CalcAspectRatio(int width, int height){
        // Width and height go in as ints but are converted to double before dividing, so 1024/768
        // gives 1.33 rather than 1 from integer division.
        UniAspectRatio aspectRatio = UPUtils.GetAspectRatio(width, height);
        return aspectRatio.Ratio;
    }

    /// <summary>
    /// Calcs the aspect ratio.
    /// </summary>
    /// <returns>
    /// The aspect ratio.
    /// </returns>
    /// <param name='res'>
    /// Screen resolution.
    /// Use UniScreenRes struct.
    /// </param>
    public static eAspectRatio CalcAspectRatio(UniScreenRes res){
        UniAspectRatio aspectRatio = UPUtils.GetAspectRatio(res.width,res.height);
        return aspectRatio.Ratio;
    }
    #endregion

    #region Get iOS Version
    /// <summary>
    /// Gets the current iOS version.
    /// </summary>
    /// <value>
    /// The iOS version. From iOS version 3.
    /// </value>
    public static eiOSVersion iOSVersion{
        get{
            // Reparses SystemInfo.operatingSystem on each read.
            return _UPiOSVer;
        }
    }
    #endregion

    #region if iOS Version are ...
    /// <summary>
    /// Gets a value indicating whether this instance is iOS version 3.
    /// For checking current iOS version.
    /// </summary>
    /// <value><c>true</c> if this instance is iOS version3; otherwise, <c>false</c>.</value>
    public static bool isiOSVersion3{
        get{
            return (_UPiOSVer == eiOSVersion.iOS3);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is iOS version4.
    /// For checking current iOS version.
    /// </summary>
    /// <value><c>true</c> if this instance is iOS version4; otherwise, <c>false</c>.</value>
    public static bool isiOSVersion4{
        get{
            return (_UPiOSVer == eiOSVersion.iOS4);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is iOS version5.
    /// For checking current iOS version.
    /// </summary>
    /// <value><c>true</c> if this instance is iOS version5; otherwise, <c>false</c>.</value>
    public static bool isiOSVersion5{
        get{
            return (_UPiOSVer == eiOSVersion.iOS5);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is iOS version 6.
    /// For checking current iOS version.
    /// </summary>
    /// <value><c>true</c> if this instance is iOS version6; otherwise, <c>false</c>.</value>
    public static bool isiOSVersion6{
        get{
            return (_UPiOSVer == eiOSVersion.iOS6);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is iOS version7.
    /// For checking current iOS version.
    /// </summary>
    /// <value><c>true</c> if this instance is iOS version7; otherwise, <c>false</c>.</value>
    public static bool isiOSVersion7{
        get{
            return (_UPiOSVer == eiOSVersion.iOS7);
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is iOS version eight.
    /// For checking current iOS version.
    /// </summary>
    /// <value><c>true</c> if this instance is iOS version eight; otherwise, <c>false</c>.</value>
    public static bool isiOSVersion8{
        get{
            return (_UPiOSVer == eiOSVersion.iOS8);
        }
    }
    #endregion

    #region isiOSBase
    /// <summary>
    /// OS version 4 or higher for comparision.
    /// Use this if criteria is 4 or higher.
    /// </summary>
    /// <value><c>true</c> if is i os ver equal or greater4; otherwise, <c>false</c>.</value>
    public static bool isiOSVerEqualOrGreater4{
        get{
            // A numeric comparison, so a version newer than the named ones counts too.
            return (_UPGetiOSVersion() >= 4);
        }
    }

    /// <summary>
    /// OS version 5 or higher for comparision.
    /// Use this if criteria is 5 or higher.
    /// </summary>
    /// <value><c>true</c> if is i os ver equal or greater5; otherwise, <c>false</c>.</value>
    public static bool isiOSVerEqualOrGreater5{
        get{
            return (_UPGetiOSVersion() >= 5);
        }
    }

    /// <summary>
    /// OS version 6 or higher for comparision.
    /// Use this if criteria is 6 or higher.
    /// </summary>
    /// <value><c>true</c> if is i os ver equal or greater6; otherwise, <c>false</c>.</value>
    public static bool isiOSVerEqualOrGreater6{
        get{
            return (_UPGetiOSVersion() >= 6);
        }
    }
    #endregion

    #region Screen Orientation
    /// <summary>
    /// Gets target screen orientation.
    /// </summary>
    /// <value>
    /// The orientation.
    /// </value>
    public static eiOSOrientations Orientation{
        get{
            // Reads Screen.orientation, the requested orientation, not the device's physical tilt;
            // values outside these five become Unknown.
            switch(Screen.orientation){
                case UnityEngine.ScreenOrientation.AutoRotation: return eiOSOrientations.AutoRotation;
                case UnityEngine.ScreenOrientation.Landscape: return eiOSOrientations.Landscape;
                case UnityEngine.ScreenOrientation.LandscapeRight: return eiOSOrientations.LandscapeRight;
                case UnityEngine.ScreenOrientation.Portrait: return eiOSOrientations.Portrait;
                case UnityEngine.ScreenOrientation.PortraitUpsideDown: return eiOSOrientations.UpsideDown;
                default: return eiOSOrientations.Unknown;
            }
        }
    }

    /// <summary>
    /// Current screen orientation is portrait.
    /// </summary>
    /// <value><c>true</c> if is scr ori portrait; otherwise, <c>false</c>.</value>
    public static bool isScrOriPortrait{
        get{
            // Counts upside-down portrait as portrait too, so this can be true alongside
            // isScrOriPortraitUpsideDown.
            return (UnityEngine.Screen.orientation == UnityEngine.ScreenOrientation.Portrait || UnityEngine.Screen.orientation == UnityEngine.ScreenOrientation.PortraitUpsideDown);
        }
    }

    /// <summary>
    /// Current screen orientation is portrait upside down.
    /// </summary>
    /// <value><c>true</c> if is scr ori portrait upside down; otherwise, <c>false</c>.</value>
    public static bool isScrOriPortraitUpsideDown{
        get{
            return (UnityEngine.Screen.orientation == UnityEngine.ScreenOrientation.PortraitUpsideDown);
        }
    }

    /// <summary>
    /// Current screen orientation is landscape. LandscapeLeft and LandscapeRight.
    /// </summary>
    /// <value><c>true</c> if is scr ori landscape; otherwise, <c>false</c>.</value>
    public static bool isScrOriLandscape{
        get{
            // Landscape is Unity's name for landscape-left, so both left and right count.
            return (UnityEngine.Screen.orientation == UnityEngine.ScreenOrientation.Landscape || UnityEngine.Screen.orientation == UnityEngine.ScreenOrientation.LandscapeRight);
        }
    }

    /// <summary>
    /// Current screen orientation is landscape right.
    /// </summary>
    /// <value><c>true</c> if is scr ori landscape right; otherwise, <c>false</c>.</value>
    public static bool isScrOriLandscapeRight{
        get{
            return (UnityEngine.Screen.orientation == UnityEngine.ScreenOrientation.LandscapeRight);
        }
    }

    /// <summary>
    /// Current screen orientation is auto rotation.
    /// </summary>
    /// <value><c>true</c> if is scr ori auto rotation; otherwise, <c>false</c>.</value>
    public static bool isScrOriAutoRotation{
        get{
            return (UnityEngine.Screen.orientation == UnityEngine.ScreenOrientation.AutoRotation);
        }
    }
    #endregion

    #region Useful File Suffix
    /// <summary>
    /// Gets the file suffix_iO.
    /// </summary>
    /// <value>
    /// The iOS file suffix.
    /// </value>
    public static string GetFileSuffix_iOS{
        get{
            // Outside iOS this returns an empty string rather than a suffix with no device part.
            if(isiOS){
                string deviceType = string.Empty;
                string retina = string.Empty;
                if(isiPhone){
                    deviceType = "iphone";
                }
                if(isiPad){
                    deviceType = "ipad";
                }
                if(isRetina){
                    retina = "@2x";
                }
                // With no device and no retina flag the result is a lone dash: a non-retina iPad
                // would give "-ipad", and with nothing set it gives "-".
                return string.Format("-{0}{1}",deviceType,retina);
            }else{
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Gets the file suffix Platform.
    /// </summary>
    /// <value>
    /// The file suffix platform.
    /// </value>
    public static string GetFileSuffix_Platform{
        get{
            // Reads the platform property once; Custom and Wii are never produced by that mapping,
            // so those two suffixes are unreachable from it.
            switch(platform){
                case eUniPlatform.Android: return "-android";
                case eUniPlatform.Blackberry10: return "-bb";
                case eUniPlatform.Custom: return "-custom";
                case eUniPlatform.FlashPlayer: return "-flash";
                case eUniPlatform.Linux: return "-linux";
                case eUniPlatform.MacOSX: return "-osx";
                case eUniPlatform.NaCL: return "-chrome";
                case eUniPlatform.PS3: return "-ps3";
                case eUniPlatform.WebPlayer: return "-web";
                case eUniPlatform.Wii: return "-wii";
                case eUniPlatform.Windows: return "-win";
                case eUniPlatform.Windows8Phone: return "-wp8";
                case eUniPlatform.WindowsMetro: return "-wmetro";
                case eUniPlatform.XBOX: return "-xbox";
                case eUniPlatform.iOS: return "-ios";
                default: return string.Empty;
            }
        }
    }
    #endregion

    #region iOS ver
    private static eiOSVersion _UPiOSVer{
        get{
            // 0 means the string did not start with "iPhone OS" or the number failed to parse; 1, 2
            // and 9 or more all fall to Unknown.
            switch(_UPGetiOSVersion()){
                case 0: return eiOSVersion.NonIOS;
                case 3: return eiOSVersion.iOS3;
                case 4: return eiOSVersion.iOS4;
                case 5: return eiOSVersion.iOS5;
                case 6: return eiOSVersion.iOS6;
                case 7: return eiOSVersion.iOS7;
                case 8: return eiOSVersion.iOS8;
                default: return eiOSVersion.Unknown;
            }
        }
    }
    private static int _UPGetiOSVersion() {
        string osVersion = SystemInfo.operatingSystem;
        int iosVersion = 0;
        // The major number after the prefix and its following space is used, so "iPhone OS 8.1"
        // gives 8 and "iPhone OS 10.2" gives 10.
        if (osVersion.StartsWith("iPhone OS")) {
            // Remove(0, 10) drops "iPhone OS " including the space.
            osVersion = osVersion.Remove(0, 10).Split('.')[0];
            // A failed parse leaves iosVersion at 0, which the caller treats as non-iOS.
            System.Int32.TryParse(osVersion, out iosVersion);
        }
        
        UPUtils.Log("iosversion: "+iosVersion.ToString());
        return iosVersion;
    }
    #endregion

    #region Convert diner>>>>>>>>>
    /// <summary>
    /// Despite the name, this maps a size to its enum; pairs are matched in width-then-height order
    /// and any other pair gives screen_NonCommon.
    /// </summary>
    public static eScreenResolution GetScreenResFromEnum(UniScreenRes res){
        if(res.width == 320 && res.height == 480){
            return eScreenResolution.screen_320x480;
        }
        if(res.width == 640 && res.height == 960){
            return eScreenResolution.screen_640x960;
        }
        if(res.width == 640 && res.height == 1136){
            return eScreenResolution.screen_640x1136;
        }
        if(res.width == 768 && res.height == 1024){
            return eScreenResolution.screen_768x1024;
        }
        if(res.width == 1536 && res.height == 2048){
            return eScreenResolution.screen_1536x2048;
        }
        if(res.width == 240 && res.height == 320){
            return eScreenResolution.screen_240x320;
        }
        if(res.width == 480 && res.height == 800){
            return eScreenResolution.screen_480x800;
        }
        if(res.width == 540 && res.height == 960){
            return eScreenResolution.screen_540x960;
        }
        if(res.width == 640 && res.height == 480){
            return eScreenResolution.screen_640x480;
        }
        if(res.width == 800 && res.height == 600){
            return eScreenResolution.screen_800x600;
        }
        if(res.width == 1024 && res.height == 768){
            return eScreenResolution.screen_1024x768;
        }
        if(res.width == 1280 && res.height == 800){
            return eScreenResolution.screen_1280x800;
        }
        if(res.width == 1280 && res.height == 720){
            return eScreenResolution.screen_1280x720;
        }
        if(res.width == 1280 && res.height == 1024){
            return eScreenResolution.screen_1280x1024;
        }
        if(res.width == 1366 && res.height == 768){
            return eScreenResolution.screen_1366x768;
        }
        if(res.width == 1440 && res.height == 900){
            return eScreenResolution.screen_1440x900;
        }
        if(res.width == 1680 && res.height == 1050){
            return eScreenResolution.screen_1680x1050;
        }
        if(res.width == 1920 && res.height == 1080){
            return eScreenResolution.screen_1920x1080;
        }
        if(res.width == 1920 && res.height == 1200){
            return eScreenResolution.screen_1920x1200;
        }
        if(res.width == 2560 && res.height == 1440){
            return eScreenResolution.screen_2560x1440;
        }
        if(res.width == 2560 && res.height == 1600){
            return eScreenResolution.screen_2560x1600;
        }
        if(res.width == 2880 && res.height == 1800){
            return eScreenResolution.screen_2880x1800;
        }
        return eScreenResolution.screen_NonCommon;
    }

    /// <summary>
    /// screen_NonCommon and any unlisted value fall past the switch and return the zero-initialised
    /// 0x0 size.
    /// </summary>
    public static UniScreenRes GetScreenResFromEnum(eScreenResolution res){
        UniScreenRes uniResolution;
        uniResolution = new UniScreenRes();
        switch(res){
            case eScreenResolution.screen_320x480:
                uniResolution.width = 320;
                uniResolution.height = 480;
                break;
            case eScreenResolution.screen_640x960:
                uniResolution.width = 640;
                uniResolution.height = 960;
                break;
            case eScreenResolution.screen_640x1136:
                uniResolution.width = 640;
                uniResolution.height = 1136;
                break;
            case eScreenResolution.screen_768x1024:
                uniResolution.width = 768;
                uniResolution.height = 1024;
                break;
            case eScreenResolution.screen_1536x2048:
                uniResolution.width = 1536;
                uniResolution.height = 2048;
                break;
            case eScreenResolution.screen_240x320:
                uniResolution.width = 240;
                uniResolution.height = 320;
                break;
            case eScreenResolution.screen_480x800:
                uniResolution.width = 480;
                uniResolution.height = 800;
                break;
            case eScreenResolution.screen_540x960:
                uniResolution.width = 540;
                uniResolution.height = 960;
                break;
            case eScreenResolution.screen_640x480:
                uniResolution.width = 640;
                uniResolution.height = 480;
                break;
            case eScreenResolution.screen_800x600:
                uniResolution.width = 800;
                uniResolution.height = 600;
                break;
            case eScreenResolution.screen_1024x768:
                uniResolution.width = 1024;
                uniResolution.height = 768;
                break;
            case eScreenResolution.screen_1280x800:
                uniResolution.width = 1280;
                uniResolution.height = 800;
                break;
            case eScreenResolution.screen_1280x720:
                uniResolution.width = 1280;
                uniResolution.height = 720;
                break;
            case eScreenResolution.screen_1280x1024:
                uniResolution.width = 1280;
                uniResolution.height = 1024;
                break;
            case eScreenResolution.screen_1366x768:
                uniResolution.width = 1366;
                uniResolution.height = 768;
                break;
            case eScreenResolution.screen_1440x900:
                uniResolution.width = 1440;
                uniResolution.height = 900;
                break;
            case eScreenResolution.screen_1680x1050:
                uniResolution.width = 1680;
                uniResolution.height = 1050;
                break;
            case eScreenResolution.screen_1920x1080:
                uniResolution.width = 1920;
                uniResolution.height = 1080;
                break;
            case eScreenResolution.screen_1920x1200:
                uniResolution.width = 1920;
                uniResolution.height = 1200;
                break;
            case eScreenResolution.screen_2560x1440:
                uniResolution.width = 2560;
                uniResolution.height = 1440;
                break;
            case eScreenResolution.screen_2560x1600:
                uniResolution.width = 2560;
                uniResolution.height = 1600;
                break;
            case eScreenResolution.screen_2880x1800:
                uniResolution.width = 2880;
                uniResolution.height = 1800;
                break;
        }
        return uniResolution;
    }
    #endregion

}
