/*
 * Sets the asset ids of a dress's five image parts from one DressImage; each MagicUIImg then
 * reports loaded a frame later, but only if its object is active in the hierarchy.
 */
using System;
using MagicUI;
using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// A dress's full image with its rarity, attribute, type and name plates.
	/// </summary>
	public class MagicUIGroupDressImageParentCommon : XIUIData
	{
		public MagicUIImg baseImage;

		public MagicUIImg rare;

		public MagicUIImg att;

		public MagicUIImg type;

		public MagicUIImg dressName;

		/// <summary>
		/// Each part runs its own onLoaded, so no single callback marks the whole dress image as
		/// loaded.
		/// </summary>
		public void Set(DressImage image)
		{
			baseImage.assetId = image.baseImageId;
			rare.assetId = image.rareId;
			att.assetId = image.attId;
			type.assetId = image.typeId;
			dressName.assetId = image.nameId;
		}

		[Serializable]
		public class DressImage
		{
			public int baseImageId;
			public int rareId;
			public int attId;
			public int typeId;
			public int nameId;
		}
	}
}
