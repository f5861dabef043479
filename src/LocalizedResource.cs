using UnityEngine;

/// <summary>
/// Holds the implementation that _ILocalizedResource_Impl registers in its Awake.
/// </summary>
public static class LocalizedResource
{
    private static ILocalizedResource m_impl;

    public static void SetImpl(ILocalizedResource p_impl)
    {
        m_impl = p_impl;
    }

    public static string GetString(int p_stringIdx)
    {
        return m_impl.GetString(p_stringIdx);
    }
}
