/*
 * Stores typed configuration values (strings, ints, floats, int arrays and float arrays) in
 * separate keyed dictionaries, filled through the add methods and read through the get methods.
 * Each getter looks only in its own type's dictionary, so a key added with addInt is not found by
 * getFloat. A missing key logs a warning and returns the caller's default, or null for whole
 * arrays. The indexed array readers build on the array getters and add a bounds check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class TORVOROInterfaceData
{
    /// <summary>
    /// Keyed string values. Like the other dictionaries it is created here, and the add methods
    /// rebuild it only if a subclass has set it to null.
    /// </summary>
    protected Dictionary<string, string> dictionaryString = new Dictionary<string, string>();

    /// <summary>
    /// Contiene los parametros de integers
    /// EJMP: "ints":{ "fuelgambleinitvalue" : "0" }
    /// </summary>
    protected Dictionary<string, int> dictionaryInt = new Dictionary<string, int>();

    /// <summary>
    /// Contiene los parametros de float
    /// EJMP: "floats" : { "blocksecs" : "1" } 
    /// </summary>
    protected Dictionary<string, float> dictionaryFloat = new Dictionary<string, float>();

    /// <summary>
    /// Contiene los arrays:
    /// EJMP: arrays: { odds : "50, 5, 10, 4, 2, 0.5, 2, 4, 10, 5" }
    /// </summary>
    protected Dictionary<string, int[]> dictionaryIntArray = new Dictionary<string, int[]>();
    protected Dictionary<string, float[]> dictionaryFloatArray = new Dictionary<string, float[]>();

    /// <summary>
    /// Protected so that only subclasses, such as TORVOROData, can create instances.
    /// </summary>
    protected TORVOROInterfaceData(){}
    #region --- String ---
    public void addString(string key, string value)
    {
        if (dictionaryString == null)
        {
            dictionaryString = new Dictionary<string, string>();
        }
        // Dictionary.Add throws on a key that is already present, so each key can be added only
        // once per type and there is no overwrite.
        dictionaryString.Add(key, value);
    }

    public string getString(string key, string defaultValue = "")
    {
        // The null check guards against a subclass clearing the field. A missing key logs a
        // warning and returns the default instead of throwing.
        if (dictionaryString == null || !dictionaryString.ContainsKey(key))
        {
            TORVOROBaseAbstract.w("String with key: " + key + " doesn't exist!");
            return defaultValue;
        }
        return  dictionaryString[key];
    }
    #endregion

    #region --- FLOATS --- 
    public void addFloat(string key, float value)
    {
        if (dictionaryFloat == null)
        {
            dictionaryFloat = new Dictionary<string, float >();
        }
        dictionaryFloat.Add(key, value);
    }

    public float getFloat(string key, float  defValue = 0)
    {
        if (dictionaryFloat == null || !dictionaryFloat.ContainsKey(key))
        {
            TORVOROBaseAbstract.w("Float with key: " + key + " doesn't exist!");
            return defValue;
        }
        return dictionaryFloat[key];
    }
    #endregion

    #region --- INTEGERS --- 
    public void addInt(string key, int value)
    {
        if (dictionaryInt== null)
        {
            dictionaryInt = new Dictionary<string, int>();
        }
        dictionaryInt.Add(key, value);
    }

    public int getInt(string key, int defValue = 0)
    {
        if (dictionaryInt == null || !dictionaryInt.ContainsKey(key))
        {
            TORVOROBaseAbstract.w("Int with key: " + key + " doesn't exist!");
            return defValue;
        }
        return dictionaryInt[key];
    }
    #endregion 

    #region --- FLOAT ARRAYS --- 
    public void addFArray(string key, float[] value)
    {
        if (dictionaryFloatArray == null)
        {
            dictionaryFloatArray = new Dictionary<string, float[] >();
        }
        dictionaryFloatArray.Add(key, value);
    }

    public float[] getFArray(string key)
    {
        if (dictionaryFloatArray == null || !dictionaryFloatArray.ContainsKey(key))
        {
            TORVOROBaseAbstract.w("Array with key: " + key + " doesn't exist!");
            return null;
        }
        // Returns the stored array itself, so changes a caller makes to it show up in later reads.
        return dictionaryFloatArray[key];
    }

    public float getFArrayValue(string key, int position, float defValue = 0)
    {
        float[] array = getFArray(key);
        if (array == null)
        {
            return defValue;
        }

        // For example, with an array of length 3, positions 0 to 2 return values while 3 or -1
        // return defValue, without the warning that a missing key logs.
        if (position < 0 || position >= array.Length)
        {
            return defValue;
        }

        return array[position];
    }
    #endregion

    /// <summary>
    /// An int or float array as an ArrayList, for callers that convert it with ToArray; null when
    /// the key is missing.
    /// </summary>
    public System.Collections.ArrayList getArray(string key)
    {
        // Int arrays are checked first, so a key stored as both an int array and a float array
        // returns the int one. The ArrayList is a new list of boxed copies.
        if (dictionaryIntArray != null && dictionaryIntArray.ContainsKey(key))
        {
            return new System.Collections.ArrayList(dictionaryIntArray[key]);
        }
        if (dictionaryFloatArray != null && dictionaryFloatArray.ContainsKey(key))
        {
            return new System.Collections.ArrayList(dictionaryFloatArray[key]);
        }
        TORVOROBaseAbstract.w("Array with key: " + key + " doesn't exist!");
        return null;
    }

    #region --- INT ARRAYS --- 
    public void addIArray(string key, int[] value)
    {
        if (dictionaryIntArray == null)
        {
            dictionaryIntArray = new Dictionary<string, int[] >();
        }
        dictionaryIntArray.Add(key, value);
    }
    
    public int[] getIArray(string key)
    {
        if (dictionaryIntArray == null || !dictionaryIntArray.ContainsKey(key))
        {
            TORVOROBaseAbstract.w("Array with key: " + key + " doesn't exist!");
            return null;
        }
        return dictionaryIntArray[key];
    }

    public int getIArrayValue(string key, int position, int defValue = 0)
    {
        int[] array = getIArray(key);
        if (array == null)
        {
            return defValue;
        }

        // Same bounds rule as getFArrayValue: a position out of range silently returns defValue.
        if (position < 0  || position >= array.Length)
        {
            return defValue;
        }

        return array[position];
    }
    #endregion
}
