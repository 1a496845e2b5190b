namespace Magic
{
    /// <summary>
    /// A dress with its master row.
    /// </summary>
    public class DressData
    {
        public MasterDress.Param masterDress;
        public DataDress dataDress;
        public int rarityAssetId;
        public MasterCharacter.Param masterCharacter;
    } //class DressData
} //namespace Magic
