/*
 * Holds game-wide counters as static fields with no instance state; MenuNinjaScript compares ten
 * of them to its snapshot to start its cast animation.
 */
using UnityEngine;

public class NinjaTokens
{
    // TOKENS
    public static int s_ninjaTokens = 0;
    public static bool isTakenPlay;
    public static int s_bf;
    public static int s_dd;
    public static int s_da;
    public static int s_dm;

    // WIZ
    public static int s_fire;
    public static int s_sword;
    public static int s_heal;
    public static int s_ice;
    public static int s_lightning;
    public static int s_shuriken;
    public static int s_tornado;
}
