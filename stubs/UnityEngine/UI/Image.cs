// Stand-in for the Unity engine: UI.Image, a UI element that shows a sprite.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite { get; set; }

		/// <summary>The sprite's texture, or the plain white texture without a sprite.</summary>
		public override Texture mainTexture
		{
			get { return sprite != null && sprite.texture != null ? sprite.texture : whiteTexture; }
		}

		/// <summary>Makes the rectangle the size of the sprite in pixels.</summary>
		public void SetNativeSize()
		{
			if (sprite == null) return;
			rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}
}
