using UnityEngine;

public class ComboNumbersScript : MonoBehaviour {
	public Texture2D[] numbersTexture; // Kind of array returned by NumberToImage
	public int type; // Offset of the number set in the pool
	public float number; // Number to display
	public Rect rect = new Rect(); // A rectangle, within the unscaled coordinates

	/// <summary>
	/// Fills numbersTexture left to right with one digit per slot; unused slots are null. Clamps
	/// number to 0..999 first because only three slots exist.
	/// </summary>
	public void NumberToImage()
	{
		if(number>999)//overflow check
		{
			number = 999;
		}
		if(number < 0)//avoid negative
		{
			number = 0;
		}

		numbersTexture = new Texture2D[3];
		if(number > 99){
			float numbersMod = 0;
			float numbers2 = 0;
			float numbers3 = 0;
			// Float digit split, e.g. 457: 4.57 gives hundreds 4, (457-400)*0.1 = 5.7 gives tens
			// 5, 457-450 = 7 gives units.
			numbers3 = number*0.01f;
			float numbersTemp = (int)numbers3*100;
			numbers2 = (number - numbersTemp)*0.1f;
			numbersTemp += (int)numbers2*10;
			numbersMod = number - numbersTemp;
			// Each digit set holds ten textures, so digit d of set type is at type*10+d.
			numbersTexture[2] = NumbersResource.number_pool[type*10+(int)numbersMod];
			numbersTexture[1] = NumbersResource.number_pool[type*10+(int)numbers2];
			numbersTexture[0] = NumbersResource.number_pool[type*10+(int)numbers3];
		}
		else if(number>9)
		{
			int numbersMod = 0;
			int numbers2 = 0;
			numbers2 = (int)(number*0.1f);
			int numbersTemp = numbers2 * 10;
			numbersMod = (int)number - numbersTemp;
			// Slots beyond the digit count are nulled so ComboScript draws only the used ones.
			numbersTexture[2] = null;
			numbersTexture[1] = NumbersResource.number_pool[type*10+numbersMod];
			numbersTexture[0] = NumbersResource.number_pool[type*10+numbers2];
		}
		else
		{
			int numbersMod = 0;
			numbersMod = (int)number;
			numbersTexture[0] = NumbersResource.number_pool[type*10+numbersMod];
			numbersTexture[1] = null;
			numbersTexture[2] = null;
		}
	}
}
