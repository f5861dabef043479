/*
 * Holds one object array per language code, each its own empty array in every new instance, so
 * nothing can be read from a table until it is filled.
 */
using UnityEngine;

/// <summary>
/// Per-language value tables that EvtarelExt.Localization reads by id. They start empty.
/// </summary>
public class EvtarelValuesExt
{
    /// <summary>
    /// Every array starts at length 0, so reading index 0 from a fresh table throws
    /// IndexOutOfRangeException.
    /// </summary>
    public object[] en = new object[] {};
    public object[] ja = new object[] {};
    public object[] zh = new object[] {};
    /// <summary>
    /// zh and zh_CN are separate tables.
    /// </summary>
    public object[] zh_CN = new object[] {};
    public object[] cs = new object[] {};
    public object[] da = new object[] {};
    public object[] nl = new object[] {};
    public object[] fi = new object[] {};
    public object[] fr = new object[] {};
    public object[] de = new object[] {};
    public object[] el = new object[] {};
    public object[] he = new object[] {};
    public object[] hi = new object[] {};
    public object[] it = new object[] {};
    public object[] ko = new object[] {};
    public object[] nb = new object[] {};
    public object[] pl = new object[] {};
    public object[] pt = new object[] {};
    public object[] ru = new object[] {};
    public object[] es = new object[] {};
    public object[] sv = new object[] {};
    public object[] tr = new object[] {};
    public object[] tl = new object[] {};
}
