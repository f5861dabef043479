/*
 * Loads thirty digit textures once into a shared static pool and sets the on-screen width and
 * height used for combo, time and quantity numbers. The pool holds ten digits per type in type
 * order, so digit d of type t sits at index t*10+d, which is why the TYPE constants run 0, 1, 2.
 * LoadNumbers must run before number_pool or any size field is read. Later calls return at once
 * and change nothing.
 */
using UnityEngine;

public class NumbersResource : MonoBehaviour
{   
    //Base values for width
    public static float s_numbersComboWidth = 0;

    //Const values for types
    public const int TYPE_COMBO = 0;
    public const int TYPE_TIME = 1;
    public const int TYPE_QTY = 2;
    /// <summary>
    /// Like the other size fields, this keeps its default value until LoadNumbers sets it.
    /// </summary>
    public static float s_numbersComboHeight;
    public static float s_numbersTimeWidth;
    public static float s_numbersTimeHeight;
    public static float s_numbersQtyWidth;
    public static float s_numbersQtyHeight;

    /// <summary>
    /// Indexes 0-9 hold the combo digits, 10-19 the timer digits and 20-29 the qty digits. The
    /// array stays null until LoadNumbers runs.
    /// </summary>
    public static Texture2D[] number_pool;

    public static void LoadNumbers()
    {
        // A pool that is already built means the sizes were set in the same call, so a repeat call
        // leaves both untouched.
        if (number_pool != null) return;

        string time_prefix = "textures/ui/numbers/time/";
        string combo_prefix = "textures/ui/numbers/combo/";

        // The qty digits are read from the time folder, not the combo folder. A texture that is
        // not found, or is not a Texture2D, leaves null in its slot.
        number_pool = new Texture2D[]{

            Resources.Load(combo_prefix+"combo"+0) as Texture2D,
            Resources.Load(combo_prefix+"combo"+1) as Texture2D,
            Resources.Load(combo_prefix+"combo"+2) as Texture2D,
            Resources.Load(combo_prefix+"combo"+3) as Texture2D,
            Resources.Load(combo_prefix+"combo"+4) as Texture2D,
            Resources.Load(combo_prefix+"combo"+5) as Texture2D,
            Resources.Load(combo_prefix+"combo"+6) as Texture2D,
            Resources.Load(combo_prefix+"combo"+7) as Texture2D,
            Resources.Load(combo_prefix+"combo"+8) as Texture2D,
            Resources.Load(combo_prefix+"combo"+9) as Texture2D,

            Resources.Load(time_prefix+"timer"+0) as Texture2D,
            Resources.Load(time_prefix+"timer"+1) as Texture2D,
            Resources.Load(time_prefix+"timer"+2) as Texture2D,
            Resources.Load(time_prefix+"timer"+3) as Texture2D,
            Resources.Load(time_prefix+"timer"+4) as Texture2D,
            Resources.Load(time_prefix+"timer"+5) as Texture2D,
            Resources.Load(time_prefix+"timer"+6) as Texture2D,
            Resources.Load(time_prefix+"timer"+7) as Texture2D,
            Resources.Load(time_prefix+"timer"+8) as Texture2D,
            Resources.Load(time_prefix+"timer"+9) as Texture2D,
            
            Resources.Load(time_prefix+"qty"+0) as Texture2D,
            Resources.Load(time_prefix+"qty"+1) as Texture2D,
            Resources.Load(time_prefix+"qty"+2) as Texture2D,
            Resources.Load(time_prefix+"qty"+3) as Texture2D,
            Resources.Load(time_prefix+"qty"+4) as Texture2D,
            Resources.Load(time_prefix+"qty"+5) as Texture2D,
            Resources.Load(time_prefix+"qty"+6) as Texture2D,
            Resources.Load(time_prefix+"qty"+7) as Texture2D,
            Resources.Load(time_prefix+"qty"+8) as Texture2D,
            Resources.Load(time_prefix+"qty"+9) as Texture2D,
        };

        // dimm
        s_numbersTimeWidth      = Core.NormalizeX(15f);
        s_numbersTimeHeight     = Core.NormalizeY(55f);

        s_numbersComboWidth     = Core.NormalizeX(70f);
        s_numbersComboHeight    = Core.NormalizeY(50f);

        s_numbersQtyWidth       = Core.NormalizeX(20f);
        s_numbersQtyHeight      = Core.NormalizeY(50f);
    }
}
