using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Lorneno.Client
{
	/// <summary>
	/// The program's one cache of file-type icons, shared by every list that shows files: one
	/// small icon per file extension (the case of the extension does not matter), kept in one
	/// image list so that an icon's index serves as a list item's ImageIndex.
	/// </summary>
	public class IconList
	{
		private static IconList instance;
		private readonly ImageList images = new ImageList();
		private readonly Hashtable indexes = new Hashtable();
		private readonly Hashtable icons = new Hashtable();

		private IconList()
		{
			images.ColorDepth = ColorDepth.Depth32Bit;
			images.ImageSize = new Size(16, 16);
		}

		public static IconList GetIconList()
		{
			lock (typeof(IconList))
			{
				if (instance == null)
					instance = new IconList();
				return instance;
			}
		}

		public ImageList GetImageList()
		{
			return images;
		}

		public bool IsIconPresent(string extension)
		{
			return indexes.ContainsKey(Key(extension));
		}

		/// <summary>Index in the image list of the extension's icon, -1 when none is cached.</summary>
		public int Get(string extension)
		{
			object index = indexes[Key(extension)];
			return index == null ? -1 : (int)index;
		}

		public Icon GetIcon(string extension)
		{
			return (Icon)icons[Key(extension)];
		}

		/// <summary>Caches the extension's icon; a second icon for the same extension replaces the first.</summary>
		public void Set(string extension, Icon icon)
		{
			string key = Key(extension);
			if (indexes.ContainsKey(key))
				images.Images[(int)indexes[key]] = icon.ToBitmap();
			else
			{
				images.Images.Add(icon);
				indexes[key] = images.Images.Count - 1;
			}
			icons[key] = icon;
		}

		private static string Key(string extension)
		{
			return extension == null ? string.Empty : extension.ToLowerInvariant();
		}
	}
}
