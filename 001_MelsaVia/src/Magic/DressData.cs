namespace Magic
{
    /// <summary>
    /// A dress with its master row.
    /// </summary>
    public class DressData
    {
        public MasterDress.Param masterDress;
        public DataDress dataDress;
    } //class DressData
} //namespace Magic
