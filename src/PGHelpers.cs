/*
 * Collects small Unity helpers: wrapper classes that hold a value and call an optional callback
 * when Value is set, two of which keep the number shifted by a random offset, plus extension
 * methods for floats, ints, lists, colors, dates, vectors and Transforms. The wrappers take their
 * start value in Initialize without notifying, because the callback field is assigned only after
 * the value. The list helpers copy results into new List instances at call time instead of
 * deferring like LINQ, and every PGPrint overload logs through Debug.Log with a time-of-day
 * prefix.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

//------------------------------- CUSTOM PropertyChanged  ----------
public class PGFloat {

    float val;
    /// <summary>
    /// Null unless a constructor received a callback; the Value setter skips the call when it is
    /// null.
    /// </summary>
    System.Action<float> OnChangeCallback;

    public PGFloat() {
        Initialize(0, null);
    }

    public PGFloat(float i) {
         Initialize(i, null);
    }

    public PGFloat(System.Action<float> _OnChangeCallback) {
        Initialize(0,_OnChangeCallback);
    }

    public PGFloat(float i, System.Action<float> _OnChangeCallback) {
        Initialize(i,_OnChangeCallback);
    }

    public float Value {
        get { return val;}
        // There is no comparison with the old value, so assigning 3f twice calls the callback
        // twice.
        set { val = value;
              if (OnChangeCallback != null) OnChangeCallback(value);
        }
    }

    private void Initialize(float i,System.Action<float> _OnChangeCallback) {
        // Runs before the callback is stored, so constructing with a start value never notifies.
        Value = i;
        if (_OnChangeCallback!=null) OnChangeCallback = _OnChangeCallback;
    }
    ~PGFloat() {
        OnChangeCallback = null;
    }
}

//------------------------------- CUSTOM PropertyChanged  ----------
public class PGFloatSec {

    /// <summary>
    /// Picked once per instance in Initialize, in the range 1234 to 9998 because Random.Next
    /// excludes its upper bound.
    /// </summary>
    double sign = 0;
    double val;
    System.Action<float> OnChangeCallback;

    public PGFloatSec() {
        Initialize(0, null);
    }

    public PGFloatSec(float i) {
         Initialize(i, null);
    }

    public PGFloatSec(System.Action<float> _OnChangeCallback) {
        Initialize(0,_OnChangeCallback);
    }

    public PGFloatSec(float i, System.Action<float> _OnChangeCallback) {
        Initialize(i,_OnChangeCallback);
    }

    public float Value {
        // Example: sign 5000 and Value set to 2.5f stores 5002.5, and the getter returns
        // (float)(5002.5 - 5000) = 2.5f.
        get { return (float)(val - sign);}
        set { val = value + sign;
              // The callback receives the caller's value, not the shifted one.
              if (OnChangeCallback != null) OnChangeCallback(value);
        }
    }

    private void Initialize(float i,System.Action<float> _OnChangeCallback) {
        var r = new System.Random();
		// Must be assigned before Value below, because the setter adds sign; with the order
		// reversed, 7 would be stored as 7 + 0 and the getter would later return 7 - sign.
		sign = r.Next(1234, 9999);
        Value = i;
        if (_OnChangeCallback!=null) OnChangeCallback = _OnChangeCallback;
    }
    ~PGFloatSec() {
        OnChangeCallback = null;
    }
}

//------------------------------- CUSTOM PropertyChanged  ----------
public class PGInt {

    int val;
    System.Action<int> OnChangeCallback;

    public PGInt() {
        Initialize(0, null);
    }

    public PGInt(int i) {
        Initialize(i, null);
    }

    public PGInt(System.Action<int> _OnChangeCallback) {
        Initialize(0, _OnChangeCallback);
    }

    public PGInt(int i, System.Action<int> _OnChangeCallback) {
        Initialize(i, _OnChangeCallback);
    }

    public int Value {
        get { return val;}
        set { val = value;
              if (OnChangeCallback != null) OnChangeCallback(value);
        }
    }

    private void Initialize(int i, System.Action<int> _OnChangeCallback) {
        Value = i;
        if (_OnChangeCallback!=null) OnChangeCallback = _OnChangeCallback;
    }
    ~PGInt() {
        OnChangeCallback = null;
    }
}

//------------------------------- CUSTOM PropertyChanged  ----------
public class PGIntSec {

    int sign = 0;
    int val;
    System.Action<int> OnChangeCallback;

    public PGIntSec() {
        Initialize(0, null);
    }

    public PGIntSec(int i) {
        Initialize(i, null);
    }

    public PGIntSec(System.Action<int> _OnChangeCallback) {
        Initialize(0, _OnChangeCallback);
    }

    public PGIntSec(int i, System.Action<int> _OnChangeCallback) {
        Initialize(i, _OnChangeCallback);
    }

    public int Value {
        // With unchecked arithmetic, the C# default, the add and subtract wrap symmetrically, so
        // int.MaxValue with sign 5000 wraps to a negative val and wraps back to int.MaxValue on
        // read.
        get { return val - sign;}
        set { val = value + sign;
              if (OnChangeCallback != null) OnChangeCallback(value);
        }
    }

    private void Initialize(int i, System.Action<int> _OnChangeCallback) {
        var r = new System.Random();
        // Same order rule as PGFloatSec: sign is fixed before the first Value assignment.
        sign = r.Next(1234, 9999);
        Value = i;
        if (_OnChangeCallback!=null) OnChangeCallback = _OnChangeCallback;
    }
    ~PGIntSec() {
        OnChangeCallback = null;
    }
}


//------------------------------- CUSTOM PropertyChanged  ----------
public class PGString {

    string val;
    System.Action<string> OnChangeCallback;

    public PGString() {
        Initialize(string.Empty,null);
    }

    public PGString(string s) {
        Initialize(s,null);
    }

    public PGString(System.Action<string> _OnChangeCallback) {
        Initialize(string.Empty,_OnChangeCallback);
    }

    public PGString(string s, System.Action<string> _OnChangeCallback) {
        Initialize(s,_OnChangeCallback);
    }

    void Initialize(string s, System.Action<string> _OnChangeCallback) {
        // Assigns the field directly, so construction fires no callback; a null s is stored as
        // given.
        val = s;
        if (_OnChangeCallback!=null) OnChangeCallback = _OnChangeCallback;
    }
    ~PGString() {
        OnChangeCallback = null;
    }
}


//------------------------------- CUSTOM PropertyChanged  ----------
public class PGVector2 {

    /// <summary>
    /// Same notify-on-set pattern as PGFloat, for a Vector2; Initialize writes this field directly,
    /// so construction does not notify.
    /// </summary>
    Vector2 val;
    System.Action<Vector2> OnChangeCallBack;

    public PGVector2() {
        Initialize(Vector2.zero, null);
    }

    public PGVector2(Vector2 v) {
        Initialize(v, null);
    }

    public PGVector2(System.Action<Vector2> _OnChangeCallback) {
        Initialize(Vector2.zero, _OnChangeCallback);
    }

    public PGVector2(Vector2 v, System.Action<Vector2> _OnChangeCallback) {
        Initialize(v, _OnChangeCallback);
    }

    public Vector2 Value {
        get { return val; }
        set {
            val = value;
            if (OnChangeCallBack != null) OnChangeCallBack(value);
        }
    }

    void Initialize(Vector2 v, System.Action<Vector2> _OnChangeCallback) {
        val = v;
        if (_OnChangeCallback!=null) OnChangeCallBack = _OnChangeCallback;
    }
    ~PGVector2() {
        OnChangeCallBack = null;
    }

    /// <summary>
    /// Static helper independent of any instance: Same(2f) gives (2, 2).
    /// </summary>
    public static Vector2 Same(float f) { return new Vector2(f,f); }
}

//------------------------------- CUSTOM PropertyChanged  ----------
public class PGVector3 {

    Vector3 val;
    System.Action<Vector3> OnChangeCallBack;

    public PGVector3() {
        Initialize(Vector3.zero, null);
    }

    public PGVector3(Vector3 v) {
        Initialize(v, null);
    }

    public PGVector3(System.Action<Vector3> _OnChangeCallback) {
        Initialize(Vector3.zero, _OnChangeCallback);
    }

    public PGVector3(Vector3 v, System.Action<Vector3> _OnChangeCallback) {
        Initialize(v, _OnChangeCallback);
    }

    public Vector3 Value {
        get { return val; }
        set {
            val = value;
            if (OnChangeCallBack != null) OnChangeCallBack(value);
        }
    }

    void Initialize(Vector3 v, System.Action<Vector3> _OnChangeCallback) {
        val = v;
        if (_OnChangeCallback!=null) OnChangeCallBack = _OnChangeCallback;
    }
    ~PGVector3() {
        OnChangeCallBack = null;
    }

    /// <summary>
    /// Fills all three components with f: Same(1.5f) gives (1.5, 1.5, 1.5).
    /// </summary>
    public static Vector3 Same(float f) { return new Vector3(f,f,f); }
}

//------------------------------- CUSTOM PropertyChanged  ----------
public class PGVector4 {

    Vector4 val;
    System.Action<Vector4> OnChangeCallBack;

    public PGVector4() {
        Initialize(Vector4.zero, null);
    }

    public PGVector4(Vector4 v) {
        Initialize(v, null);
    }

    public PGVector4(System.Action<Vector4> _OnChangeCallback) {
        Initialize(Vector4.zero, _OnChangeCallback);
    }

    public PGVector4(Vector4 v, System.Action<Vector4> _OnChangeCallback) {
        Initialize(v, _OnChangeCallback);
    }

    public Vector4 Value {
        get { return val; }
        set {
            val = value;
            if (OnChangeCallBack != null) OnChangeCallBack(value);
        }
    }

    void Initialize(Vector4 v, System.Action<Vector4> _OnChangeCallback) {
        val = v;
        if (_OnChangeCallback!=null) OnChangeCallBack = _OnChangeCallback;
    }
    ~PGVector4() {
        OnChangeCallBack = null;
    }

    public static Vector4 Same(float f) { return new Vector4(f,f,f,f); }
}
//===================== COLORS =========================
public static class PGColorExt {

    public static Color PGColorNewAlpha(this Color c, float a) {
        // Color is a struct, so c itself is unchanged; the result keeps c's red, green and blue
        // and takes alpha a as given.
        Color rc = new Color(c.r, c.g, c.b, a);
        return rc;
    }
    public static void PGPrint(this Color c) {
        // HH:mm:ss:fff gives 24-hour time with milliseconds after a colon, producing lines such as
        // "[14:05:09:123]: RGBA(...)".
        Debug.Log(string.Format("[{0:HH:mm:ss:fff}]: {1}", System.DateTime.Now, c));
    }
}

public static class PGDateTimeExt {

    /// <summary>
    /// Get DateTime extention.
    /// </summary>
    /// <param name="date"></param>
    /// <returns>Int64</returns>
    public static long ToUnixTimestamp(this System.DateTime date) {
        // Subtraction ignores DateTimeKind, so the result counts seconds from an epoch read in
        // whatever clock date uses; the cast truncates toward zero, so 90.9 seconds past the epoch
        // gives 90.
        var epoch = new DateTime(1970, 1, 1, 0, 0, 0);
        return (long)(date - epoch).TotalSeconds;
    }

    public static System.DateTime GetDateTimeFromUnixTime(long unixTime) {
        var epoch = new DateTime(1970, 1, 1, 0, 0, 0);
        // Inverse of ToUnixTimestamp; the result has Kind Unspecified, so the caller decides
        // whether it is UTC or local.
        return epoch.AddSeconds(unixTime);
    }


    /// <param name="hour">time expire in hour</param>
    public static bool isExpired(this System.DateTime date, int hour) {
        // Compares against local DateTime.Now, so date is expected in local time; the test is
        // strict, so a date 3 hours old with hour 2 is expired and one 1 hour old is not.
        return (System.DateTime.Now - date).TotalHours > hour;
    }
}

//--------------- FLOAT extensions --------------
public static class PGFloatExt {

    public static float PGPower (this float i) {
        // Squares the value rather than raising to a given power: 3f gives 9f.
        return i*i;
    }
    public static float PGReverse (this float i) {
        return i*-1;
    }
    public static float PGAdd (this float i, float x) {
        return i+x;
    }
    public static bool PGBetween(this float i, float min, float max) {
        // Both bounds are inclusive: 5f with min 1f and max 5f is true, while PGBetweenExclude
        // below returns false for the same input.
        if (i < min || i > max) return false; else return true;
    }
    public static bool PGBetweenExclude(this float i, float min, float max) {
        if (i <= min || i >= max) return false; else return true;
    }
    public static bool PGIn(this float i, params float[] list) {
       // Uses exact == with no tolerance; an empty list returns false.
       foreach (var item in list)     if (item == i) return true; return false;
    }
    public static void PGPrint(this float f) {
        Debug.Log(string.Format("[{0:HH:mm:ss:fff}]: {1}", System.DateTime.Now, f));
    }
}

public static class PGIEnumerableExt
{

    //Loop
    public static void PGEach<T>(this IList<T> source, Action<T> action) {
        // Count is re-read on each pass, so items the action appends to source are visited too.
        for (int i = 0; i < source.Count; i++) action(source[i]);
    }

    public static void PGDEach<T>(this IEnumerable<T> source, Action<T> action) {
        // Accepts any IEnumerable through foreach; a List enumerator throws if action changes that
        // list during the loop.
        foreach (var item in source) action(item);
    }

    public delegate void PGEachAction<T>(T value, ref bool doBreak);
    /// <summary>
    /// The action sets doBreak to true to stop; the element that set it has already been handled,
    /// and the remaining ones are skipped.
    /// </summary>
    public static void PGEach<T>(this IList<T> source, PGEachAction<T> action) {
        bool doBreak=false;
        for (int i = 0; i < source.Count; i++) {
            action(source[i],ref doBreak);
            if (doBreak) break;
        }
    }

    public static void PGEach<T>(this IList<T> source, Action<T, int> action) {
        // Passes each element with its index, counting from 0.
        for (int i = 0; i < source.Count; i++) action(source[i], i);
    }

    public delegate void PGEachActionIterate<T>(T value, int i, ref bool doBreak);
    /// <summary>
    /// Combines the index with the same doBreak early stop as above.
    /// </summary>
    public static void PGEach<T>(this IList<T> source, PGEachActionIterate<T> action) {
        bool doBreak = false;
        for (int i = 0; i < source.Count; i++) {
        action(source[i], i,ref doBreak);
            if (doBreak) break;
        }
    }
    //LinQ Where
    public static IList<T> PGWhere<T>(this IList<T> source, Func<T, bool> predicate) {
        var rc = new List<T>();
        for (int i = 0; i < source.Count; i++) if (predicate(source[i])) rc.Add(source[i]);
        return rc;
    }

    //LinQ Take
    public static IList<T> PGTake<T>(this IList<T> source, int count) {
        var rc = new List<T>();
        // A count above source.Count returns every item, and zero or a negative count returns an
        // empty list.
        for (int i = 0; i < count && i < source.Count; i++) rc.Add(source[i]);
        return rc;
    }

    //LinQ TakeWhile
    public static IList<T> PGTakeWhile<T>(this IList<T> source, Func<T, bool> predicate) {
        var rc = new List<T>();
        for (int i = 0; i < source.Count; i++) {
            // Stops at the first element that fails predicate: for [1, 2, 5, 3] with x < 4 the
            // result is [1, 2].
            if (predicate(source[i])) rc.Add(source[i]);
            else break;
        }
        return rc;
    }

    //LinQ FirstOrDefault
    public static T PGFirstOrDefault<T>(this IList<T> list) {
        // A null or empty list yields default(T), which is null for reference types and 0 for int.
        if (list!=null) {
            if(list.Count > 0) return list[0];
        }
        return default(T);
    }

    //LinQ LastOrDefault
    public static T PGLastOrDefault<T>(this IList<T> list) {
        // Reads list.Count directly, so list must not be null; an empty list yields default(T).
        if(list.Count > 0) return list[list.Count-1];
        return default(T);
    }

    public static IList<T> PGReverse<T>(this IList<T> source) {
        var rc = new List<T>();
        // Builds a new reversed List; source keeps its order.
        for (int i = source.Count-1; i >=0; i--) rc.Add(source[i]);
        return rc;
    }

    public static int PGCount<T>(this IList<T> source) {
        return source.Count;
    }

    /// <summary>
    /// T appears in no parameter, so it cannot be inferred and each call must name it, as in
    /// ints.PGSum&lt;int&gt;(); the int total wraps on overflow when unchecked.
    /// </summary>
    public static int PGSum<T>(this IList<int> source) {
        int rc = 0;
        for (int i = 0; i < source.Count; i++)  rc += source[i];
        return rc;
    }

    public static float PGSum<T>(this IList<float> source) {
        float rc = 0;
        for (int i = 0; i < source.Count; i++)  rc+= source[i];
        return rc;
    }

    /// <summary>
    /// Adds selector's result for each element, so the sum of lengths of ["ab", "c"] is 3.
    /// </summary>
    public static int PGSum<T>(this IList<T> source, Func<T, int> selector) {
        var rc = 0;
        for (int i = 0; i < source.Count; i++) rc += selector(source[i]);
        return rc;
    }

    public static float PGSum<T>(this IList<T> source, Func<T, float> selector) {
        var rc = .0f;
        // The total accumulates in float, so long lists of large values lose low-order digits.
        for (int i = 0; i < source.Count; i++) rc +=selector(source[i]);
        return rc;
    }
}

//============================== INTERGER extentions
public static class PGIntExt {

    public static int PGPower (this int i) {
        // Overflow wraps when unchecked: 50000.PGPower() exceeds int.MaxValue and returns
        // -1794967296.
        return i*i;
    }
    public static int PGReverse (this int i) {
        // int.MinValue has no positive counterpart, so negating it returns int.MinValue when
        // unchecked.
        return i*-1;
    }
    public static int PGAdd (this int i, int x) {
        return i+x;
    }
    public static bool PGBetween(this int i, int min, int max) {
        if (i < min || i > max) return false; else return true;
    }
    public static bool PGBetweenExclude(this int i, int min, int max) {
        if (i <= min || i >= max) return false; else return true;
    }
    public static bool PGIn(this int i, params int[] list) {
       foreach (var item in list)     if (item == i) return true; return false;
    }
    public static void PGPrint(this int i) {
        // Forwards with an empty message so both overloads share one log format.
        i.PGPrint (string.Empty);
    }
    public static void PGPrint(this int i, string m) {
        // The message sits directly before the number with no separator: m "hp=" with i 7 logs
        // "...: hp=7".
        Debug.Log(string.Format("[{0:HH:mm:ss:fff}]: {1}{2}", System.DateTime.Now,m,i));
    }
    public static void PGPrintDebug(this int i, string m = "") {
    }
}

//---------------------- String extentions ---------------
public static class PGStringExt {
    public static void PGPrint(this string s) {
        Debug.Log(string.Format("[{0:HH:mm:ss:fff}]: {1}", System.DateTime.Now, s));
    }
}
//=========================== TRANSFORM ================
public static class PGTransformExt {

    //Position local
    public static void PGSetLocalPos(this Transform t, Vector3 v3) {
        t.localPosition = v3;
    }
    public static void PGSetLocalPos(this Transform t, float x, float y, float z) {
        t.PGSetLocalPos(new Vector3(x, y, z));
    }
    public static void PGSetLocalPosXY(this Transform t, float x, float y) {
        // Set variants copy the untouched components from the current position, so PGSetLocalPosXY
        // keeps localPosition.z.
        t.PGSetLocalPos(new Vector3(x, y, t.localPosition.z));
    }
    public static void PGSetLocalPosX(this Transform t, float X) {
        t.PGSetLocalPos(new Vector3(X, t.localPosition.y, t.localPosition.z));
    }
    public static void PGSetLocalPosY(this Transform t, float Y) {
        t.PGSetLocalPos(new Vector3(t.localPosition.x, Y, t.localPosition.z));
    }
    public static void PGSetLocalPosZ(this Transform t, float Z) {
        t.PGSetLocalPos(new Vector3(t.localPosition.x, t.localPosition.y, Z));
    }

    // Position world
    public static void PGSetWorldPos(this Transform t, Vector3 v3) {
        t.position = v3;
    }
    public static void PGSetWorldPos(this Transform t, float x, float y, float z) {
        t.PGSetWorldPos(new Vector3(x, y, z));
    }
    public static void PGSetWorldPosXY(this Transform t, float x, float y) {
        t.PGSetWorldPos(new Vector3(x, y, t.position.z));
    }
    public static void PGSetWorldPosX(this Transform t, float X) {
        t.PGSetWorldPos(new Vector3(X, t.position.y, t.position.z));
    }
    public static void PGSetWorldPosY(this Transform t, float Y) {
        t.PGSetWorldPos(new Vector3(t.position.x, Y, t.position.z));
    }
    public static void PGSetWorldPosZ(this Transform t, float Z) {
        t.PGSetWorldPos(new Vector3(t.position.x, t.position.y, Z));
    }

    // Position local
    //--------------------
    public static void PGAddLocalPos(this Transform t, Vector3 v3) {
        t.localPosition += v3;
    }
    public static void PGAddLocalPos(this Transform t, float x, float y, float z) {
        t.PGAddLocalPos(new Vector3(x, y, z));
    }
    public static void PGAddLocalPosXY(this Transform t, float x, float y) {
        // Add variants pass 0 for the axes they leave alone, so only the named axes shift.
        t.PGAddLocalPos(new Vector3(x, y, 0));
    }
    public static void PGAddLocalPosX(this Transform t, float X) {
        t.PGAddLocalPos(new Vector3(X, 0, 0));
    }
    public static void PGAddLocalPosY(this Transform t, float Y) {
        t.PGAddLocalPos(new Vector3(0, Y, 0));
    }
    public static void PGAddLocalPosZ(this Transform t, float Z) {
        t.PGAddLocalPos(new Vector3(0, 0, Z));
    }

    // Position world
    public static void PGAddWorldPos(this Transform t, Vector3 v3) {
        t.position += v3;
    }
    public static void PGAddWorldPos(this Transform t, float x, float y, float z) {
        t.PGAddWorldPos(new Vector3(x, y, z));
    }
    public static void PGAddWorldPosXY(this Transform t, float x, float y) {
        t.PGAddWorldPos(new Vector3(x, y, 0));
    }
    public static void PGAddWorldPosX(this Transform t, float X) {
        t.PGAddWorldPos(new Vector3(X, 0, 0));
    }
    public static void PGAddWorldPosY(this Transform t, float Y) {
        t.PGAddWorldPos(new Vector3(0, Y, 0));
    }
    public static void PGAddWorldPosZ(this Transform t, float Z) {
        t.PGAddWorldPos(new Vector3(0, 0, Z));
    }

    // Position local
    //--------------------
    public static void PGMulLocalPos(this Transform t, Vector3 v3) {
        // Multiplies component-wise: local (2, 3, 4) with PGMulLocalPosY(0.5f) becomes (2, 1.5,
        // 4), since the other axes are multiplied by 1.
        t.localPosition = new Vector3(t.localPosition.x * v3.x, t.localPosition.y * v3.y, t.localPosition.z * v3.z);
    }
    public static void PGMulLocalPos(this Transform t, float x, float y, float z) {
        t.PGMulLocalPos(new Vector3(x, y, z));
    }
    public static void PGMulLocalPosXY(this Transform t, float x, float y) {
        t.PGMulLocalPos(new Vector3(x, y, 1));
    }
    public static void PGMulLocalPosX(this Transform t, float X) {
        t.PGMulLocalPos(new Vector3(X, 1, 1));
    }
    public static void PGMulLocalPosY(this Transform t, float Y) {
        t.PGMulLocalPos(new Vector3(1, Y, 1));
    }
    public static void PGMulLocalPosZ(this Transform t, float Z) {
        t.PGMulLocalPos(new Vector3(1, 1, Z));
    }

    //--- World
    public static void PGMulWorldPos(this Transform t, Vector3 v3) {
        // Reads and writes world position, so the scaling is relative to the world origin rather
        // than to the parent.
        t.position = new Vector3(t.position.x * v3.x, t.position.y * v3.y, t.position.z * v3.z);
    }
    public static void PGMulWorldPos(this Transform t, float x, float y, float z) {
        t.PGMulWorldPos(new Vector3(x, y, z));
    }
    public static void PGMulWorldPosXY(this Transform t, float x, float y) {
        t.PGMulWorldPos(new Vector3(x, y, 1));
    }
    public static void PGMulWorldPosX(this Transform t, float X) {
        t.PGMulWorldPos(new Vector3(X, 1, 1));
    }
    public static void PGMulWorldPosY(this Transform t, float Y) {
        t.PGMulWorldPos(new Vector3(1, Y, 1));
    }
    public static void PGMulWorldPosZ(this Transform t, float Z) {
        t.PGMulWorldPos(new Vector3(1, 1, Z));
    }
    //---------------

    public static GameObject PGInstantiateChild(this Transform t, GameObject pfPrefab) {

        GameObject rc = GameObject.Instantiate(pfPrefab) as GameObject;
        // The parent setter keeps the clone's world pose, and only localPosition is zeroed next,
        // so rotation and scale relative to t can differ from the prefab's own values.
        rc.transform.parent = t;
        rc.transform.localPosition = Vector3.zero;
        return rc;
    }

    public static GameObject PGInstantiateChild(this Transform t) {
        // The new object starts at the world origin and keeps that world position when parented.
        var obj = new GameObject();
        obj.transform.parent = t;
        return obj;
    }

    public static void PGAddChild(this Transform t, Transform child) {
        child.parent = t;
    }

    public static void PGAddChild(this Transform t, GameObject child) {
        child.transform.parent = t;
    }

    public static void PGSetParent(this Transform t, Transform parent) {
        t.parent = parent;
    }
    public static void PGSetParent(this Transform t, GameObject parent) {
        t.parent = parent.transform;
    }

    public static void PGDestroyAllChilds(this Transform t) {
        // Unity's Destroy takes effect at the end of the frame, so childCount and the indices stay
        // stable during this loop and every child is visited.
        for (int i = 0; i < t.childCount; i++) GameObject.Destroy(t.GetChild(i).gameObject);
    }

    public static void PGDestroyAllChilds(this Transform t, string skipIfNameStartWith) {

        for (int i = 0; i < t.childCount; i++) {
            GameObject child = t.GetChild(i).gameObject;
            // The prefix test is case-insensitive through ToLower: with prefix "keep", children
            // named "Keep_A" or "keepme" stay and "Panel" is destroyed.
            if (!child.name.ToLower().StartsWith(skipIfNameStartWith.ToLower())) GameObject.Destroy(child);
        }
    }

    //--- All
    public static void PGResetAll(this Transform t) {
        // Resets the local pose to identity: zero position, zero rotation, unit scale.
        t.localPosition = Vector3.zero;
        t.localEulerAngles = Vector3.zero;
        t.localScale = Vector3.one;
    }

    public static void PGResetPosition(this Transform t) {
        t.localPosition = Vector3.zero;
    }
    public static void PGResetEulerAngles(this Transform t) {
        t.localEulerAngles = Vector3.zero;
    }
    public static void PGResetScale(this Transform t) {
        t.localScale = Vector3.one;
    }

    public static void PGPrint(this Transform t) {
        // Logs local and world position together, which shows the parent's offset at a glance.
        Debug.Log(string.Format("[{0:HH:mm:ss:fff}]:  LocalPos: {1} Position {2}", System.DateTime.Now, t.localPosition, t.position));
    }
}


//------------- VECTORS -----------------
////////////////
public static class PGVectorExt {

    public static void PGPrint(this Vector2 v) {
        Debug.Log(string.Format("[{0:HH:mm:ss:fff}]: {1}", System.DateTime.Now, v));
    }
    public static void PGPrint(this Vector3 v) {
        Debug.Log(string.Format("[{0:HH:mm:ss:fff}]: {1}", System.DateTime.Now, v));
    }
    public static void PGPrint(this Vector4 v) {
        Debug.Log(string.Format("[{0:HH:mm:ss:fff}]: {1}", System.DateTime.Now, v));
    }
}
