using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using Ionic.Zip;
using commComponents.Resources;

namespace commComponents
{
	/*
	 @name:	UIGraphicState
	 @description: This class models what the state of an image is in the client's UI.
	    - The label: This is the semantic representation of what the button is. 
	        e.g. My Events, Settings, My Events in Full Screen, etc.
	    - If it is a "custom image": If it is a custom image, it shows the uploaded image to the 
	       UI. If it is a "default" or library image (when a user chooses from the library) it shows the
	       default representation of the image. 
	    - The image reference: This is the reference used to request the image resource. 
	*/
	public class UIGraphicState
	{
		public string label;
		public bool hasCustomImg = false;
		public string imgRef;
		public Size imgSize;
		public string original_file; // can be zip, gif, jpg, or png
		/// <summary>
		/// Caches the result of IsStatic. Once computed, it is not recomputed when original_file or
		/// imgRef change later.
		/// </summary>
		private bool? _isStatic = null;
		private const string GIF = ".gif";

		public bool IsStatic
		{
			get
			{
				// original_file wins over imgRef, and only a .gif extension, in any letter case,
				// counts as animated. With neither set the image is treated as animated, and an
				// imgRef without an extension as static.
				if (_isStatic == null)
				{
					if (string.IsNullOrWhiteSpace(original_file) && string.IsNullOrWhiteSpace(imgRef))
					{
						_isStatic = false;
					}
					else if (string.IsNullOrWhiteSpace(original_file))
					{
						if (Path.HasExtension(imgRef))
						{
							_isStatic = string.Compare(Path.GetExtension(imgRef), GIF, true) == 0 ? false : true;
						}
						else
						{
							_isStatic = true;
						}
					}
					else
					{
						_isStatic = string.Compare(Path.GetExtension(original_file), GIF, true) == 0 ? false : true;
					}
					if (_isStatic == null)
					{
						_isStatic = false;
					}
				}
				return (bool)_isStatic;
			}
		}

		public UIGraphicState(string l, bool custom, string img)
		{
			label = l;
			hasCustomImg = custom;
			imgRef = img;
			// Default size when none is given: 60 by 60.
			imgSize = new Size(60, 60);
		}

		public UIGraphicState(string imageReference, string originalFile, Size size)
		{
			imgRef = imageReference;
			original_file = originalFile;
			imgSize = size;
		}

		/// <summary>
		/// original_file and the cached flag are not copied, so the clone's IsStatic is judged from
		/// imgRef alone.
		/// </summary>
		public UIGraphicState Clone()
		{
			return new UIGraphicState(this.label, this.hasCustomImg, this.imgRef) { imgSize = this.imgSize };
		}

		/// <summary>
		/// Same rule as IsStatic, but worked out on each call without the cache.
		/// </summary>
		public bool IsStaticImage()
		{
			if (string.IsNullOrWhiteSpace(original_file) && string.IsNullOrWhiteSpace(imgRef))
			{
				return false;
			}
			var needsBoxing = string.IsNullOrWhiteSpace(original_file) ? 
				string.Compare(Path.GetExtension(imgRef), GIF, true) == 0 ? false : true : 
				string.Compare(Path.GetExtension(original_file), GIF, true) == 0 ? false : true;
			return needsBoxing;
		}

		/*
		 @name: ToString
		 @description: This method overrides the default ToString in the object base class. It is used
				when the client is going to show this information in the UI because it returns a
				proper display string. 
			@return: A property string to be displayed in the UI of the client. 
		*/
		public override string ToString()
		{
			return strings.imageSelection;
		}
	}
}
