using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Aspect ratio struct. W:H = 16:9 then W = 16 and H = 9.
/// </summary>
public class UniAspectRatio{
    /// <summary>
    /// Initializes a new instance of the <see cref="UniAspectRatio"/> class.
    /// </summary>
    /// <param name="_w">Width ratio value.</param>
    /// <param name="_h">Height ratio value.</param>
    /// <param name="_ratio">Aspect ratio enumerator.</param>
    public UniAspectRatio(int _w, int _h, eAspectRatio _ratio){
        w = _w;
        h = _h;
        Ratio = _ratio;
    }
    /// <summary>
    /// Gets or sets the width ratio value.
    /// 4 in 4:3 (4 is width and 3 is height)
    /// 90 in 90:16 (90 is width and 16 is height)
    /// </summary>
    /// <value>The width ratio value.</value>
    public int w { get; set; }
    /// <summary>
    /// Gets or sets the height ratio value.
    /// 3 in 4:3 (4 is width and 3 is height)
    /// 16 in 90:16 (90 is width and 16 is height)
    /// </summary>
    /// <value>The height ratio value.</value>
    public int h { get; set; }
    /// <summary>
    /// Gets or sets the aspect ratio enumerator.
    /// </summary>
    /// <value>The aspect ratio enumerator.</value>
    public eAspectRatio Ratio { get; set; }
    /// <summary>
    /// Gets or sets the ratio num.
    /// For internal portability only, please use Ratio for comparing aspect ratio.
    /// </summary>
    /// <value>The ratio number.</value>
    public double RatioNum{
        get{
            if(w > 0 && h > 0){
                // Rounding to 2 decimals is what allows equality matching against a measured
                // screen ratio in GetAspectRatio.
                return Math.Round((double)w/(double)h,2);
            }
            // A zero or negative side yields 0, which no listed ratio has, so such an entry never
            // matches.
            return 0;
        }
        set{
            // Kept as w:100, which the getter reads back to 2 decimals.
            w = (int)Math.Round(value * 100);
            h = 100;
        }
    }
}

/// <summary>
/// UP utilty cs class.
/// </summary>
public static class UPUtils{
    /// <summary>
    /// Encode to64.
    /// Replaced EncodeTo64.
    /// </summary>
    /// <returns>
    /// The to64.
    /// </returns>
    /// <param name='toEncode'>
    /// To encode.
    /// </param>
    public static string EncodeTo64(string toEncode)
    {
        if(!string.IsNullOrEmpty(toEncode)){
            // ASCII encoding turns any non-ASCII character into a question mark, so a round trip
            // through DecodeFrom64 does not restore it.
            byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
            return System.Convert.ToBase64String(toEncodeAsBytes);
        }else{
            return string.Empty;
        }
    }
    /// <summary>
    /// Decode from64.
    /// Replaced DecodeFrom64.
    /// </summary>
    /// <returns>
    /// The from64.
    /// </returns>
    /// <param name='encodedData'>
    /// Encoded data.
    /// </param>
    public static string DecodeFrom64(string encodedData)
    {
        if(!string.IsNullOrEmpty(encodedData)){
            // Input that is not valid Base64 makes FromBase64String throw a FormatException; empty
            // or null input returns an empty string instead.
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            return System.Text.Encoding.ASCII.GetString(encodedDataAsBytes);
        }else{
            return string.Empty;
        }
    }

    /// <summary>
    /// My own debug.
    /// </summary>
    /// <param name="message">Message.</param>
    public static void Log(string message){
    }

    /// <summary>
    /// Debug log if debugging
    /// </summary>
    /// <param name="message">Message.</param>
    public static void LogDebug(string message){
    }

    /// <summary>
    /// Show a warning.
    /// </summary>
    /// <param name="message">Warning message.</param>
    public static void LogWarning(string message){
        Debug.LogWarning("UP: "+message);
    }

    /// <summary>
    /// Gets the iOS device resolution.
    /// </summary>
    /// <returns>
    /// The base screen resolution.
    /// </returns>
    /// <param name='device'>
    /// Target device.
    /// </param>
    public static UniScreenRes GetiOSDeviceResolution(eiOSDevice device){
        UniScreenRes res;
        switch(device){
            case eiOSDevice.iPhone_Org:
            case eiOSDevice.iPhone3G:
            case eiOSDevice.iPhone3GS:
            case eiOSDevice.iPodTouch1G:
            case eiOSDevice.iPodTouch2G:
            case eiOSDevice.iPodTouch3G:
                res.width = 320;
                res.height = 480;
                break;
            case eiOSDevice.iPhone4:
            case eiOSDevice.iPhone4S:
            case eiOSDevice.iPodTouch4G:
                res.width = 640;
                res.height = 960;
                break;
            case eiOSDevice.iPhone5:
            case eiOSDevice.iPhone5S:
            case eiOSDevice.iPhone5C:
            case eiOSDevice.iPodTouch5G:
                res.width = 640;
                res.height = 1136;
                break;
            case eiOSDevice.iPad:
            case eiOSDevice.iPad2G:
            case eiOSDevice.iPadMini1G:
                res.width = 768;
                res.height = 1024;
                break;
            case eiOSDevice.iPad3G:
            case eiOSDevice.iPad4G:
            case eiOSDevice.iPadAir:
            case eiOSDevice.iPadMini2G:
                res.width = 1536;
                res.height = 2048;
                break;
            default:
                // -1 marks a device outside this table; any screen of non-negative size compares
                // larger than it.
                res.width = -1;
                res.height = -1;
                break;
        }
        return res;
    }

    /// <summary>
    /// Evaluates UP expression.
    /// </summary>
    /// <returns><c>true</c>, if expression true was evalluated, <c>false</c> otherwise.</returns>
    /// <param name="exp">expression as UPExpressionBase.</param>
    /// <param name="Setup">Setup mode.</param>
    /// <param name="Platform">Custom platform.</param>
    public static bool EvaluateExpression(ref UPExpressionBase exp, bool Setup = false, eUniPlatform Platform = eUniPlatform.Unknown) {
        bool exValue = false;
        // In setup mode only Platform expressions are tested, against the given platform, and
        // every other property counts as true so a preview is not hidden by device checks.
        if(Setup){

            switch( exp.ExpProperty )
            {
                case eUPProperty.Platform:
                    if (exp .ExpOperatorFirst  == eUPOperatorFirst.Equal)
                        exValue = ( exp.ExpValue == (int)Platform);
                    else
                        exValue = ( exp .ExpValue  != (int)Platform );
                    break;
                default: exValue = true; break;
            }
        }else{

            // An unlisted property leaves the result false.
            switch( exp .ExpProperty )
            {
                case eUPProperty.Platform:
                    if (exp .ExpOperatorFirst  == eUPOperatorFirst.Equal)
                        exValue = ( exp .ExpValue == (int)UniPlatform.platform);
                    else
                        exValue = ( exp .ExpValue  != (int)UniPlatform.platform );
                    break;
                case eUPProperty.iOSDevice:
                    if (exp .ExpOperatorFirst  == eUPOperatorFirst.Equal)
                        exValue = ( exp .ExpValue == (int)UniPlatform.Device);
                    else
                        exValue = ( exp .ExpValue  != (int)UniPlatform.Device );
                    break;
                case eUPProperty.iOSVersion:
                    if (exp .ExpOperatorFirst  == eUPOperatorFirst.Equal)
                        exValue = ( exp .ExpValue == (int)UniPlatform.iOSVersion);
                    else
                        exValue = ( exp .ExpValue  != (int)UniPlatform.iOSVersion );
                    break;
                case eUPProperty.iOSOrientation:
                    if (exp .ExpOperatorFirst  == eUPOperatorFirst.Equal)
                        exValue = ( exp .ExpValue == (int)UniPlatform.Orientation);
                    else
                        exValue = ( exp .ExpValue  != (int)UniPlatform.Orientation );
                    break;
                case eUPProperty.iOSScreenType:
                    if (exp .ExpOperatorFirst  == eUPOperatorFirst.Equal)
                        exValue = ( exp .ExpValue == (int)UniPlatform.ScreenType);
                    else
                        exValue = ( exp .ExpValue  != (int)UniPlatform.ScreenType );
                    break;
                case eUPProperty.ScreenResolution:
                    if (exp .ExpOperatorFirst  == eUPOperatorFirst.Equal)
                        exValue = ( exp .ExpValue == (int)UniPlatform.ScreenResolution);
                    else
                        exValue = ( exp .ExpValue  != (int)UniPlatform.ScreenResolution );
                    break;
                case eUPProperty.AspectRatio:
                    if (exp .ExpOperatorFirst  == eUPOperatorFirst.Equal)
                        exValue = ( exp .ExpValue == (int)UniPlatform.AspectRatio);
                    else
                        exValue = ( exp .ExpValue  != (int)UniPlatform.AspectRatio );
                    break;
                default: break;
            }
        }
        // The result is written back into the expression object, and UPCustomExpression reads it
        // from there afterwards.
        exp.ExpResult = exValue;
        return exValue;
    }

    /// <summary>
    /// Converts interger number to corresponding enumerator if found.
    /// </summary>
    /// <returns>
    /// The to enum.
    /// </returns>
    /// <param name='number'>
    /// Number.
    /// </param>
    /// <typeparam name='T'>
    /// The 1st type parameter, Target enum.
    /// </typeparam>
    public static T NumToEnum<T>(int number){
        // Enum.ToObject does not check that the number is a defined member, so an unknown number
        // comes back as an unnamed enum value.
        return (T)Enum.ToObject(typeof(T), number);
    }

    /// <summary>
    /// Gets the aspect ratio given by screen width and height.
    /// </summary>
    /// <param name='screenWidth'>
    /// Screen width.
    /// </param>
    /// <param name='screenHeight'>
    /// Screen height.
    /// </param>
    /// <returns>
    /// The aspect ratio.
    /// </returns>
    public static UniAspectRatio GetAspectRatio(double screenWidth, double screenHeight){
        // A height of 0 makes the division infinite or NaN, which matches no entry and gives
        // aspect_Unknown.
        double aRatio = Math.Round(screenWidth/screenHeight,2);
        var ratioList = GetAspectRatioList(); 
        // The first match wins; no two entries share a rounded ratio.
        foreach(UniAspectRatio aro in ratioList){
            if(aro.RatioNum == aRatio){
                return aro;
            }
        }
        return new UniAspectRatio(0,0,eAspectRatio.aspect_Unknown);
    }

    /// <summary>
    /// Gets the aspect ratio list.
    /// You can take this or use GetAspectRatio
    /// </summary>
    /// <returns>
    /// The aspect ratio list.
    /// </returns>
    public static List<UniAspectRatio> GetAspectRatioList(){
        // A new list is built on every call, so callers may modify it without affecting later
        // lookups.
        return new List<UniAspectRatio>{
            new UniAspectRatio(3,2,eAspectRatio.aspect_3x2),
            new UniAspectRatio(2,3,eAspectRatio.aspect_2x3),
            new UniAspectRatio(4,3,eAspectRatio.aspect_4x3),
            new UniAspectRatio(3,4,eAspectRatio.aspect_3x4),
            new UniAspectRatio(5,4,eAspectRatio.aspect_5x4),
            new UniAspectRatio(4,5,eAspectRatio.aspect_4x5),
            new UniAspectRatio(5,3,eAspectRatio.aspect_5x3),
            new UniAspectRatio(3,5,eAspectRatio.aspect_3x5),
            new UniAspectRatio(16,9,eAspectRatio.aspect_16x9),
            new UniAspectRatio(9,16,eAspectRatio.aspect_9x16),
            new UniAspectRatio(16,10,eAspectRatio.aspect_16x10),
            new UniAspectRatio(10,16,eAspectRatio.aspect_10x16)
        };
    }
}
