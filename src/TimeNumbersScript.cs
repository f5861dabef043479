/*
 * Turns a number into two digit textures, tens first, taken from the shared pool for its type.
 * NumbersResource.LoadNumbers must have run first.
 */
using UnityEngine;

public class TimeNumbersScript : MonoBehaviour
{   
    public Texture2D[] numbersTexture;
    public int type;
    public int number;
    public Rect rect = new Rect(0,0,0,0);

    public void NumberToImage()
    {
        if(number>99)
        {
            number=99;
        }

        if(number<0)
        {
            number=0;
        }

        numbersTexture = new Texture2D[2];

        // For 0-9 only the time type keeps a leading zero. Type 1 with number 7 gives pool[10] and
        // pool[17], while combo 7 gives null and pool[7].
        if(number > 9)
        {
            numbersTexture[0] = NumbersResource.number_pool[type*10+number/10];
        }
        else
        {
            switch(type)
            {
                case NumbersResource.TYPE_COMBO:
                case NumbersResource.TYPE_QTY:
                    // No 0 for combo and qty.
                    numbersTexture[0] = null;
                break;

                case NumbersResource.TYPE_TIME:
                    numbersTexture[0] = NumbersResource.number_pool[type*10];
                break;
            }
        }

        numbersTexture[1] = NumbersResource.number_pool[type*10+number%10];
    }

    void OnGUI()
    {
    }
}
