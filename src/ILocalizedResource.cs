/*
 * Lookup contract for localized strings by index and fonts by size.
 */
using UnityEngine;

public interface ILocalizedResource
{
    Font getFont();
    Font getFont(int p_size);
    string GetString(int p_stringIdx);
}
