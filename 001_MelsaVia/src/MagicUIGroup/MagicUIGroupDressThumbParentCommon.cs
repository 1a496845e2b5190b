using System;
using MagicUI;
using NGUIComponents;

namespace MagicUIGroup
{
	/// <summary>
	/// A dress's thumb: its image with the rarity, attribute and type marks, and the event dress mark.
	/// </summary>
	public class MagicUIGroupDressThumbParentCommon : XIUIData
	{
		public MagicUIImg baseImage;

		public MagicUIImg rare;

		public MagicUIImg att;

		public MagicUIImg type;

		public XIUIVisible eventDress;

		public void Set(DressThumb thumb)
		{
			baseImage.assetId = thumb.baseImageId;
			rare.assetId = thumb.rareId;
			att.assetId = thumb.attId;
			type.assetId = thumb.typeId;
			eventDress.IsVisible = thumb.flagEventDress;
		}

		[Serializable]
		public class DressThumb
		{
			public int baseImageId;
			public int rareId;
			public int attId;
			public int typeId;
			public bool flagEventDress;
		}
	}
}
