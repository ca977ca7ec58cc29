using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
	public static partial class Scenes
	{
		// The level choice: the store (Purchaser) and the level screen.
		static void ChooseLevel()
		{
			Make("Purchaser", null, typeof(Purchaser));
			Place("Canvas/ChooseLevel", typeof(mobile_ChooseLevel));
		}

		// The new-product image (DownloadNewProductImage on an Image).
		static void NewProductImage()
		{
			Make("NewProductImage", null, typeof(Image), typeof(DownloadNewProductImage));
		}
	}
}
