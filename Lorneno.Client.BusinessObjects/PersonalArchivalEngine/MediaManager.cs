using System;
using System.Collections;
using DiscBurning;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// The removable media the archives can be written to: the machine's CD-RW and DVD-RW
	/// writers. A writer's media has the writer's name as its path.
	/// </summary>
	public class MediaManager
	{
		/// <summary>
		/// The writers of the media's type (CD or DVD); MediaManagerException when there is none.
		/// </summary>
		public ArchivalMedia[] GetWritableMedia(ArchivalMedia objMedia)
		{
			ArrayList arrMedia = new ArrayList();
			foreach(DiscWriter objWriter in DiscWriter.GetWriters())
			{
				if(GetMediaType(objWriter) == objMedia.ArchivalMediaType)
				{
					ArchivalMedia objWritable = new ArchivalMedia();
					objWritable.ArchivalMediaType = objMedia.ArchivalMediaType;
					objWritable.MediaPath = objWriter.Name;
					arrMedia.Add(objWritable);
				}
			}
			if(arrMedia.Count == 0)
				throw new MediaManagerException("No " + objMedia.ArchivalMediaType + " writer is attached.");
			return (ArchivalMedia[])arrMedia.ToArray(typeof(ArchivalMedia));
		}

		/// <summary>
		/// The writer the media names; MediaManagerException when it is not attached.
		/// </summary>
		internal static DiscWriter GetWriter(ArchivalMedia objMedia)
		{
			foreach(DiscWriter objWriter in DiscWriter.GetWriters())
			{
				if(objWriter.Name == objMedia.MediaPath && GetMediaType(objWriter) == objMedia.ArchivalMediaType)
					return objWriter;
			}
			throw new MediaManagerException("The " + objMedia.MediaPath + " is not attached.");
		}

		private static MediaType GetMediaType(DiscWriter objWriter)
		{
			return objWriter.DiscType == DiscType.CD ? MediaType.CD : MediaType.DVD;
		}
	}
}
