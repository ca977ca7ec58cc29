using UnityEngine;

namespace UnityPlayer
{
	public static partial class Scenes
	{
		// The level choice: the store (Purchaser) and the level screen.
		static void ChooseLevel()
		{
		}

		// The new-product image (DownloadNewProductImage on an Image).
		static void NewProductImage()
		{
		}
	}
}
