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
			// Float digit split, e.g. 457: 4.57 gives hundreds 4, (457-400)*0.1 = 5.7 gives tens
			// 5, 457-450 = 7 gives units.
			float hundreds = number*0.01f;
			float numbersTemp = (int)hundreds*100;
			float tens = (number - numbersTemp)*0.1f;
			numbersTemp += (int)tens*10;
			float units = number - numbersTemp;
			// Each digit set holds ten textures, so digit d of set type is at type*10+d.
			numbersTexture[2] = NumbersResource.number_pool[type*10+(int)units];
			numbersTexture[1] = NumbersResource.number_pool[type*10+(int)tens];
			numbersTexture[0] = NumbersResource.number_pool[type*10+(int)hundreds];
		}
		else if(number>9)
		{
			int tens = (int)(number*0.1f);
			int numbersTemp = tens * 10;
			int units = (int)number - numbersTemp;
			// Slots beyond the digit count are nulled so ComboScript draws only the used ones.
			numbersTexture[2] = null;
			numbersTexture[1] = NumbersResource.number_pool[type*10+units];
			numbersTexture[0] = NumbersResource.number_pool[type*10+tens];
		}
		else
		{
			int units = (int)number;
			numbersTexture[0] = NumbersResource.number_pool[type*10+units];
			numbersTexture[1] = null;
			numbersTexture[2] = null;
		}
	}
}
