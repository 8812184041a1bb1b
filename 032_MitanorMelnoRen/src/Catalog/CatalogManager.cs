/*
 * Loads catalog entries from every top-level *.xml file in the "catalogs" folder under the
 * PaseoHome path read from the configuration registry, and keeps them in one SortedList keyed by
 * entry code. Code lookups, image lists, file regeneration and image renewal all work on that
 * shared list, so replacing it through Catalog changes what every method sees. Each entry keeps
 * its source file name, and GenerateCatalogFiles writes each entry back under that same name. The
 * Renew methods change the entries in memory and do not write files themselves.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Net;

using Mitanor.MelnoRen.RegistryOps;
using Mitanor.MelnoRen.XML;
using Mitanor.MelnoRen.ToolBox;
using Mitanor.MelnoRen.PaseoObjects;
using Mitanor.MelnoRen.PaseoWrappers;

namespace Mitanor.MelnoRen.Catalog
{
	/// <summary>
	/// CatalogManager handles the collection of Catalog file in the catalog folder. The catalog folder is defined in the paseo configuration registry
	/// </summary>
	public class CatalogManager
	{
		/// <summary>
		/// Pixel side lengths for image lists; LoadImages uses the value both as the ImageList size
		/// and to choose which bitmap an entry supplies.
		/// </summary>
		public const int LARGE_IMAGE_SIDE = 64;
		public const int SMALL_IMAGE_SIDE = 32;

		/// <summary>
		/// Keys are CatalogEntry.Code ints and values are CatalogEntry objects, so every loop over
		/// Values runs in ascending code order.
		/// </summary>
		private SortedList	catalog;        
		private string		paseoHome;
		private string		catalogPath;

		/// <summary>
		/// Catalog entry accessor property
		/// </summary>
		public CatalogEntry this[int code]
		{
			get 
			{
				// Returns null for an unknown code instead of throwing; GetSmallImage and
				// GetLargeImage rely on this to return null as well.
				if( catalog.ContainsKey( code ) )
					return (CatalogEntry)catalog[code];
				else return null;
			}
		}

		/// <summary>
		/// Catalog accessor properties
		/// </summary>
		public SortedList Catalog
		{
			get{ return catalog; }
			// Replaces the whole list; later code casts every value to CatalogEntry, so the new
			// list must hold only entries keyed by code.
			set{ catalog= value; }
		}

		/// <summary>
		/// Catalog folder accessor properties
		/// </summary>
		public string CatalogPath
		{
			get{ return catalogPath; }

		}

		#region Constructor

		/// <summary>
		/// CatalogManager constructor
		/// </summary>
		public CatalogManager()
		{
			catalog = new SortedList();

			RegistryManager rm = new RegistryManager();
			paseoHome = rm.GetStringValue("", "PaseoHome", PaseoKeys.Configuration ); 
			catalogPath = Path.Combine( paseoHome, "catalogs");

			DirectoryInfo di = new DirectoryInfo( catalogPath );
			// If the catalogs folder does not exist, GetFiles throws and the manager cannot be
			// constructed.
			FileInfo[] fiR = di.GetFiles("*.xml");
			foreach(FileInfo fi in fiR)
			{
				// Files that do not deserialize to an entry (null result) are skipped.
				CatalogEntry qmOut = SerializationTools.DeserializeCatalogEntry( fi.FullName );
				if( qmOut!=null )
				{
					// Only the bare file name is kept, so GenerateCatalogFiles can recreate the
					// same file name in another folder.
					qmOut.FileName = fi.Name;
					// With two files sharing a code, the first one loaded is kept and the later
					// ones are dropped without notice.
					if( !catalog.ContainsKey( qmOut.Code ))
						catalog.Add(qmOut.Code, qmOut);
				}
			}

		}

		#endregion

		#region Paseo functions

		/// <summary>
		/// Get a small image from the catalog
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public System.Drawing.Bitmap GetSmallImage( int code )
		{
			CatalogEntry ce = this[code];
			if(ce != null)
				return ce.GetSmallBitmap();

			return null;
		}

		public System.Drawing.Bitmap GetLargeImage( int code )
		{
			CatalogEntry ce = this[code];
			if(ce != null)
				return ce.GetLargeBitmap();

			return null;
		}

		public ImageList GetSmallImages()
		{
			return LoadImages(SMALL_IMAGE_SIDE);
		}

		public ImageList GetLargeImages()
		{
			return LoadImages(LARGE_IMAGE_SIDE);
		}

		private ImageList LoadImages(int size)
		{
			ImageList imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.ImageSize = new Size( size, size);

			foreach( CatalogEntry ce in catalog.Values )
			{
				// Key example: size 32 and code 7 give "32x32.007"; code 1234 gives "32x32.1234",
				// since 000 only pads to three digits.
				string key = string.Format("{0}x{0}.{1:000}", size, ce.Code);
				Image img = null;
				// Any size other than LARGE_IMAGE_SIDE falls to the default branch and gets the
				// small bitmap.
				switch( size )
				{
					case SMALL_IMAGE_SIDE:	
					default:
					{
						img = ce.GetSmallBitmap();
						break;
					}
					case LARGE_IMAGE_SIDE:
					{
						img = ce.GetLargeBitmap();
						break;
					}
				}
				imageList.Images.Add(key, img);
			}
			return imageList;
		}

		/// <summary>
		/// GetNewCatalogs downloads the catalog list defined in the designer parameters
		/// </summary>
		public void GetNewCatalogs()
		{
			ParamManager pm = new ParamManager();
			Hashtable ht = pm.GetParameters("PaseoScenarioDesigner");
			XmlGroup paseoScenarioDesigner = (XmlGroup) ht["PaseoScenarioDesigner"];
			WebClient Client = new WebClient();
			// The download goes to a "catalog" folder under PaseoHome, overwriting any existing
			// catalogList.xml there.
			Client.DownloadFile( paseoScenarioDesigner["CatalogUpdateFileAddress"].Value, Path.Combine( paseoHome, "catalog\\catalogList.xml") );
		}

		public string GenerateCatalogFiles(string outputFolder)
		{
			try
			{
				// The output folder and all its contents are deleted first, so files of entries no
				// longer in the list do not remain.
				if( Directory.Exists( outputFolder ) )
					Directory.Delete( outputFolder, true);
				Directory.CreateDirectory( outputFolder );

				foreach( CatalogEntry ce in catalog.Values )
				{
					SerializationTools.SerializeCatalogEntry( ce, Path.Combine(outputFolder, ce.FileName) );
				}

				// Success and failure both return a string; callers can only tell them apart by
				// the text, since failures return the exception message.
				return "Opération réussie";
			}
			catch(Exception ex)
			{
				Console.WriteLine( ex.Message );
				return ex.Message;
			}

		}


		public void RenewLargeImages()
		{
			WrapperImageLoader wil = new WrapperImageLoader();
			foreach(CatalogEntry ce in catalog.Values)
			{
				System.Drawing.Image img = wil.GetLargeImage( ce.Code );
				// The image from the loader is cast to Bitmap before conversion to the stored
				// string form.
				ce.LargeImageData = IconsToolbox.ConvertBitmapToString( (System.Drawing.Bitmap) img );
			}
		}

		public void RenewSmallImages()
		{
			WrapperImageLoader wil = new WrapperImageLoader();
			foreach(CatalogEntry ce in catalog.Values)
			{
				System.Drawing.Image img = wil.GetSmallImage( ce.Code );
				ce.SmallImageData = IconsToolbox.ConvertBitmapToString( (System.Drawing.Bitmap) img );
			}
		}

		public void RenewAllImages()
		{
			RenewLargeImages();
			RenewSmallImages();
		}

		#endregion
	}
}
