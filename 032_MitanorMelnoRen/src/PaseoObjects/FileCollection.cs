using System;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// FileCollection is a strongly typed collection of File
	/// </summary>
	[Serializable]
	public class FileCollection : PaseoObjectCollection
	{
		#region Properties

		/// <summary>
		/// Access files by INDEX
		/// </summary>
		public File this [int index]
		{
			get { return (File)this.objects[index]; }
		}

		/// <summary>
		/// Access files by ID
		/// </summary>
		public File this [string fileID]
		{
			get
			{
				// Linear search; with duplicate IDs the first match is returned, and an unknown ID
				// gives null.
				foreach (File file in this.objects)
				{
					if( file.ID == fileID )
						return file;
				}

				return null;
			}
		}

		#endregion

		#region Constructors

		public FileCollection(): base()
		{
		}

		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			FileCollection fcOut = new FileCollection();

			// Each file is cloned, so the copy shares no File instances with the source.
			foreach( File file in objects )
				fcOut.Add( file.Clone() );

			return fcOut;
		}

		#endregion
	}
}
